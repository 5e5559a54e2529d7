/*
 * ClientDetailData wraps one client's Data under the key "data", and UpdatesStatus with its
 * UpdateSummary list fills Data.updates_status. ClientTunnelData stands apart: it groups a tunnel
 * ID, client ID, base URL and a credential ID and password in one object.
 */
using System;
using System.Collections.Generic;

namespace PlugInRPort.DataObjects
{
    public class ClientDetailData
    {
        public Data data { get; set; }
    }

    public class UpdatesStatus
    {
        public string refreshed { get; set; }
        public int updates_available { get; set; }
        public int security_updates_available { get; set; }
        public List<UpdateSummary> update_summaries { get; set; }
        public bool reboot_pending { get; set; }
    }

    public class UpdateSummary
    {
        public string title { get; set; }
        public string description { get; set; }
        public bool reboot_required { get; set; }
        public bool is_security_update { get; set; }
    }


    public class ClientTunnelData
    {
        public string TunnelId { get; set; }
        public string ClientId { get; set; }
        public string BaseUrl { get; set; }
        public Guid CredId { get; set; }
        public string CredPwd { get; set; }
    }

}
