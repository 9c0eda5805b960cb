using System;
using System.Runtime.InteropServices;
using PvNET;

// No native driver exists here: each struct goes through unmanaged memory as a call would pass it.
static T Call<T>(T value) where T : struct
{
    IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<T>());
    try { Marshal.StructureToPtr(value, p, false); return Marshal.PtrToStructure<T>(p); }
    finally { Marshal.FreeHGlobal(p); }
}

var c = Call(new tPvCameraInfo { UniqueId = 1, SerialString = "SN-0001", PartNumber = 100, PartVersion = 3,
    PermittedAccess = 6, InterfaceId = 9, InterfaceType = tPvInterface.eInterfaceEthernet, DisplayName = "Camera 1",
    _reserved = new uint[4] });
Console.WriteLine($"tPvCameraInfo, {Marshal.SizeOf<tPvCameraInfo>()} bytes: {c.UniqueId} {c.SerialString} {c.PartNumber} " +
    $"{c.PartVersion} {c.PermittedAccess} {c.InterfaceId} {c.InterfaceType} {c.DisplayName} [{string.Join(",", c._reserved)}]");

var x = Call(new tPvCameraInfoEx { StructVer = 1, UniqueId = 1, CameraName = "Camera 1", ModelName = "Model A",
    PartNumber = "100", SerialNumber = "SN-0001", FirmwareVersion = "1.2", PermittedAccess = 6, InterfaceId = 9,
    InterfaceType = tPvInterface.eInterfaceEthernet });
Console.WriteLine($"tPvCameraInfoEx, {Marshal.SizeOf<tPvCameraInfoEx>()} bytes: {x.StructVer} {x.UniqueId} {x.CameraName} " +
    $"{x.ModelName} {x.PartNumber} {x.SerialNumber} {x.FirmwareVersion} {x.PermittedAccess} {x.InterfaceId} {x.InterfaceType}");

var s = Call(new tPvIpSettings { ConfigMode = tPvIpConfig.eIpConfigPersistent, PersistentIpAddr = 0x0100000A,
    PersistentIpSubnet = 0x00FFFFFF, PersistentIpGateway = 0xFE00000A, _reserved1 = new uint[8] });
Console.WriteLine($"tPvIpSettings, {Marshal.SizeOf<tPvIpSettings>()} bytes: {s.ConfigMode} " +
    $"0x{s.PersistentIpAddr:X8} 0x{s.PersistentIpSubnet:X8} 0x{s.PersistentIpGateway:X8}");
