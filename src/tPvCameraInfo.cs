/*
 * Holds one camera's identity and access details in a sequential, 8-byte-packed layout that is
 * marshaled field by field to and from native memory.
 */
using System.Runtime.InteropServices;

namespace PvNET
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct tPvCameraInfo
    {
        public uint UniqueId;

        /// <summary>
        /// Stored inline as 32 characters with the terminating null included, so longer text is cut
        /// short.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string SerialString;

        public uint PartNumber;
        public uint PartVersion;
        public uint PermittedAccess;
        public uint InterfaceId;
        public tPvInterface InterfaceType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DisplayName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] _reserved;
    }
}
