/*
 * Holds an access token with its type, tenant, subscription and expiry, keeping the expiry both as
 * text in expiresOn and as an integer in expires_on.
 */
using System.Xml.Serialization;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Helper;

namespace PlugInAzure.DataObjects
{
        public class BastionAccessToken
        {
            public string accessToken { get; set; }
            public string expiresOn { get; set; }
            public int expires_on { get; set; }
            public string subscription { get; set; }
            public string tenant { get; set; }
            public string tokenType { get; set; }
        }
}
