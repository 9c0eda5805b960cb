/*
 * Extended camera record in native field order: a leading version number, five fixed-size inline
 * text buffers, then access and interface values.
 */
using System.Runtime.InteropServices;

namespace PvNET
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct tPvCameraInfoEx
    {
        /// <summary>
        /// As the first field, it sits at offset zero.
        /// </summary>
        public uint StructVer;
        public uint UniqueId;

        /// <summary>
        /// Each text field takes 32 characters inline, with room for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string CameraName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ModelName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string PartNumber;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string SerialNumber;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string FirmwareVersion;

        public uint PermittedAccess;
        public uint InterfaceId;
        public tPvInterface InterfaceType;
    }
}
