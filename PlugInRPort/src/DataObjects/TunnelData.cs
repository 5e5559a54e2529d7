/*
 * TunnelDetails mirrors one tunnel from the JSON, and TunnelData wraps it under the key "data".
 * Ports are kept as the strings that were sent, not parsed numbers.
 */
namespace PlugInRPort.DataObjects
{
    public class TunnelDetails
    {
        public string id { get; set; }
        public string name { get; set; }
        public string protocol { get; set; }
        public string lhost { get; set; }
        public string lport { get; set; }
        public bool lport_random { get; set; }
        public string rhost { get; set; }
        public string rport { get; set; }
        public string scheme { get; set; }
        /// <summary>
        /// Untyped, so any JSON shape for the access list is accepted.
        /// </summary>
        public object acl { get; set; }
        public int idle_timeout_minutes { get; set; }
        public int auto_close { get; set; }
        public bool http_proxy { get; set; }
        public string host_header { get; set; }
        public string auth_user { get; set; }
        public string auth_password { get; set; }
        public string tunnel_url { get; set; }
        public string created_at { get; set; }
    }

    public class TunnelData
    {
        /// <summary>
        /// The attribute fixes the JSON key, so renaming the property would not change the mapping.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("data")]
        public TunnelDetails data { get; set; }
    }

}
