using System.Runtime.InteropServices;

namespace PvNET
{
    /// <summary>
    /// Sequential layout with fixed fields; the struct must keep the native size and order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct tPvIpSettings
    {
        // Currently active configuration mode of the camera
        public tPvIpConfig ConfigMode;

        // Configuration modes supported by the camera
        public uint ConfigModeSupport;

        // Currently assigned IP address
        public uint CurrentIpAddress;

        // Currently assigned subnet mask
        public uint CurrentIpSubnet;

        // Currently assigned default gateway
        public uint CurrentIpGateway;

        // Values of the persisted IP address, subnet and gateway
        public uint PersistentIpAddr;
        /// <summary>
        /// Addresses are raw 32-bit values as the native side stores them.
        /// </summary>
        public uint PersistentIpSubnet;
        public uint PersistentIpGateway;

        // Reserved fields, ignore.
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public uint[] _reserved1;
    }
}
