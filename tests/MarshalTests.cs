/*
 * Checks the native byte layout of the PvNET structs against byte buffers built by hand. ToNative
 * and FromNative copy a struct to and from unmanaged memory. Native builds the expected bytes
 * field by field. Each test checks the marshaled size, the field values read from a buffer, and
 * that writing them back gives the same bytes. A final test covers overlong text, wrong array
 * lengths and unset arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using PvNET;
using Xunit;

// The tests play the native side's part with unmanaged memory, as a P/Invoke call would.
public class MarshalTests
{
    /// <summary>
    /// The buffer is SizeOf&lt;T&gt; bytes, so comparing it with a hand-built buffer checks both
    /// the total size and where each field sits.
    /// </summary>
    static byte[] ToNative<T>(T value) where T : struct
    {
        var bytes = new byte[Marshal.SizeOf<T>()];
        IntPtr p = Marshal.AllocHGlobal(bytes.Length);
        try { Marshal.StructureToPtr(value, p, false); Marshal.Copy(p, bytes, 0, bytes.Length); return bytes; }
        finally { Marshal.FreeHGlobal(p); }
    }

    /// <summary>
    /// bytes must be at least SizeOf&lt;T&gt; long, because PtrToStructure reads that many bytes
    /// from a block of only bytes.Length.
    /// </summary>
    static T FromNative<T>(byte[] bytes) where T : struct
    {
        IntPtr p = Marshal.AllocHGlobal(bytes.Length);
        try { Marshal.Copy(bytes, 0, p, bytes.Length); return Marshal.PtrToStructure<T>(p); }
        finally { Marshal.FreeHGlobal(p); }
    }

    // Lays out a native buffer field after field: a uint as 4 bytes, (text, n) as an n-byte text buffer.
    static byte[] Native(params object[] fields)
    {
        var bytes = new List<byte>();
        // Any argument that is neither a uint nor a (string, int) pair throws on the cast, so
        // numbers need the u suffix. Text longer than n is not cut, so the buffer would grow.
        foreach (var f in fields)
            if (f is uint u) bytes.AddRange(BitConverter.GetBytes(u));
            else { var (text, n) = ((string, int))f; bytes.AddRange(Encoding.ASCII.GetBytes(text.PadRight(n, '\0'))); }
        return bytes.ToArray();
    }

    [Fact]
    public void CameraListEntryIsReadFromNativeBuffer()
    {
        // 4 + 32 + 5×4 + 16 + 4×4 = 88 bytes, and the InterfaceType value 2 reads as
        // eInterfaceEthernet.
        var bytes = Native(7u, ("SN-0001", 32), 100u, 3u, 6u, 9u, 2u, ("Camera on bay 1", 16), 1u, 2u, 3u, 4u);
        Assert.Equal(88, Marshal.SizeOf<tPvCameraInfo>());
        var c = FromNative<tPvCameraInfo>(bytes);
        Assert.Equal((7u, "SN-0001", 100u, 3u, 6u, 9u, tPvInterface.eInterfaceEthernet, "Camera on bay 1"),
            (c.UniqueId, c.SerialString, c.PartNumber, c.PartVersion, c.PermittedAccess, c.InterfaceId, c.InterfaceType, c.DisplayName));
        Assert.Equal(new uint[] { 1, 2, 3, 4 }, c._reserved);
        // Writing the struct back must give the same bytes, so no field is padded or converted on
        // the way.
        Assert.Equal(bytes, ToNative(c));
    }

    [Fact]
    public void ExtendedInfoSendsStructVerFirstAndFieldsAfterNameBuffers()
    {
        var info = new tPvCameraInfoEx
        {
            StructVer = 5, UniqueId = 7, CameraName = "cam", ModelName = "model", PartNumber = "part",
            SerialNumber = "serial", FirmwareVersion = "1.2", PermittedAccess = 6, InterfaceId = 8,
            InterfaceType = tPvInterface.eInterfaceFirewire
        };
        var bytes = ToNative(info);
        // 180 = StructVer and UniqueId (8) + five 32-byte name buffers (160) + three uints (12).
        Assert.Equal(180, bytes.Length);
        Assert.Equal(Native(5u, 7u, ("cam", 32), ("model", 32), ("part", 32), ("serial", 32), ("1.2", 32), 6u, 8u, 1u), bytes);
        Assert.Equal(info, FromNative<tPvCameraInfoEx>(bytes));
    }

    [Fact]
    public void IpSettingsAreReadAndWrittenBackByteForByte()
    {
        // Sixteen uints make the 64 bytes: ConfigMode 1, ConfigModeSupport 7, six addresses, then
        // 8 reserved.
        var bytes = Native(1u, 7u, 10u, 11u, 12u, 13u, 14u, 15u, 1u, 2u, 3u, 4u, 5u, 6u, 7u, 8u);
        Assert.Equal(64, Marshal.SizeOf<tPvIpSettings>());
        var s = FromNative<tPvIpSettings>(bytes);
        Assert.Equal(tPvIpConfig.eIpConfigPersistent, s.ConfigMode);
        // The raw support value 7 equals the three config flags combined.
        Assert.Equal(tPvIpConfig.eIpConfigPersistent | tPvIpConfig.eIpConfigDhcp | tPvIpConfig.eIpConfigAutoIp, (tPvIpConfig)s.ConfigModeSupport);
        Assert.Equal(new[] { 10u, 11u, 12u, 13u, 14u, 15u }, new[] { s.CurrentIpAddress, s.CurrentIpSubnet,
            s.CurrentIpGateway, s.PersistentIpAddr, s.PersistentIpSubnet, s.PersistentIpGateway });
        Assert.Equal(new uint[] { 1, 2, 3, 4, 5, 6, 7, 8 }, s._reserved1);
        Assert.Equal(bytes, ToNative(s));
    }

    [Fact]
    public void LongTextWrongArrayLengthAndUnsetArrays()
    {
        var serial = "0123456789012345678901234567890123456789";
        var entry = new tPvCameraInfo { SerialString = serial, _reserved = new uint[4] };
        // A 32-byte buffer holds 31 characters plus the terminator, so the 40-character serial
        // reads back cut to 31.
        Assert.Equal(serial[..31], FromNative<tPvCameraInfo>(ToNative(entry)).SerialString);

        entry._reserved = new uint[3];
        Assert.Throws<ArgumentException>(() => ToNative(entry));

        // An unset struct marshals to 64 zero bytes, and its null array reads back as eight zeros
        // rather than null.
        var unset = ToNative(new tPvIpSettings());
        Assert.Equal(new byte[64], unset);
        Assert.Equal(new uint[8], FromNative<tPvIpSettings>(unset)._reserved1);
    }
}
