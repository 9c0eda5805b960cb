/*
 * Distinguishes FireWire from Ethernet connections, stored as a 4-byte unsigned value.
 */
namespace PvNET
{
    public enum tPvInterface : uint
    {
        eInterfaceFirewire = 1,
        eInterfaceEthernet = 2
    }
}
