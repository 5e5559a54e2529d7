/*
 * Default is 8, not zero; an unset field holds RDP.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum ConnectionProtocols
    {
        RDP,
        ICA,
        VNC,
        SSH,
        Telnet,
        HTTP,
        ExtApp,
        FreeRDP,
        Default,
        VMware,
        Explorer
    }
}
