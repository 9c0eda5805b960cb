/*
 * Sends three sample PvNET structs (a camera list entry, extended camera info and IP settings)
 * through unmanaged memory and prints what comes back. Call allocates a block of the marshaled
 * size, writes the value into it, reads it back and frees the block in finally. Only after that
 * does it print the type's native size and each public field.
 */
using System;
using System.Runtime.InteropServices;
using PvNET;

// No native driver exists here: each struct goes through unmanaged memory as a call would pass it,
// then every field read back is printed.
static void Call<T>(T value) where T : struct
{
    IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<T>());
    // false is passed because the fresh block holds no earlier structure whose contents would need
    // releasing.
    try { Marshal.StructureToPtr(value, p, false); value = Marshal.PtrToStructure<T>(p); }
    finally { Marshal.FreeHGlobal(p); }
    Console.WriteLine($"{typeof(T).Name}, {Marshal.SizeOf<T>()} bytes");
    // A uint[] field is joined with commas, since printing the array itself would show only its
    // type name; any other field prints as it is.
    foreach (var f in typeof(T).GetFields())
        Console.WriteLine($"  {f.Name} = {f.GetValue(value) switch { uint[] a => string.Join(",", a), var v => v }}");
}

// _reserved must have exactly 4 elements; the tests show that a 3-element array makes marshaling
// throw ArgumentException.
Call(new tPvCameraInfo { UniqueId = 1, SerialString = "SN-0001", PartNumber = 100, PartVersion = 3, PermittedAccess = 6,
    InterfaceId = 9, InterfaceType = tPvInterface.eInterfaceEthernet, DisplayName = "Camera 1", _reserved = new uint[4] });
Call(new tPvCameraInfoEx { StructVer = 1, UniqueId = 1, CameraName = "Camera 1", ModelName = "Model A", PartNumber = "100",
    SerialNumber = "SN-0001", FirmwareVersion = "1.2", PermittedAccess = 6, InterfaceId = 9,
    InterfaceType = tPvInterface.eInterfaceEthernet });
Call(new tPvIpSettings { ConfigMode = tPvIpConfig.eIpConfigPersistent, PersistentIpAddr = 0x0100000A,
    PersistentIpSubnet = 0x00FFFFFF, PersistentIpGateway = 0xFE00000A, _reserved1 = new uint[8] });
