namespace CloudAdminAPI.DataObjects
{
    public enum ConnectionProtocols
    {
        /// <summary>
        /// The values are implicit numbers, so inserting a member shifts every value after it.
        /// </summary>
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
        Explorer,
        Rdp = RDP,
        ESX = VMware,
        // No protocol of its own: the default applies.
        None = Default, NONE = Default, Unknown = Default,
        ExternalHttp = HTTP,
        // Synced machines: Windows via RDP, others via SSH; Linux through a bastion via SSH.
        vSPEED = RDP, vSocket = SSH, RemoteDesktopLinux_ViaBastion = SSH
    }
}
