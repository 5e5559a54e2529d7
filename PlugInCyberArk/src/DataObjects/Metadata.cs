/*
 * Plain data holder that describes a token's context: the user and service, the tenant it belongs
 * to, creation and expiry times, usage counters and client IP settings. It has no logic, and
 * SIASSOToken pairs it with a Token.
 */
namespace PlugInCyberArk.DataObjects
{
    using System;

    public class Metadata
    {
        public string username
        {
            get; set;
        }

        public string service
        {
            get; set;
        }

        public string token_type
        {
            get; set;
        }

        public string client_ip
        {
            get; set;
        }

        /// <summary>
        /// Typed as object rather than string, so a value of any shape can be assigned here without
        /// a type conversion; trusted_ip below follows the same pattern.
        /// </summary>
        public object session_id
        {
            get; set;
        }

        public string tenant_id
        {
            get; set;
        }

        public string tenant_identity_url
        {
            get; set;
        }

        public string tenant_subdomain
        {
            get; set;
        }

        public DateTime created_at
        {
            get; set;
        }

        public DateTime expires_at
        {
            get; set;
        }

        public int current_usage_count
        {
            get; set;
        }

        public int max_usage_count
        {
            get; set;
        }

        public bool client_ip_enforced
        {
            get; set;
        }

        public bool trusted_token
        {
            get; set;
        }

        public object trusted_ip
        {
            get; set;
        }
    }
}
