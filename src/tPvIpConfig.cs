namespace PvNET
{
    // Supported IP configuration modes
    public enum tPvIpConfig : uint
    {
        // Configuration mode persisted in the on-board non-volatile persistent parameters
        eIpConfigPersistent = 1,

        // Dynamic Host Configuration Protocol
        eIpConfigDhcp = 2,

        // Auto configuration
        eIpConfigAutoIp = 4
    }
}
