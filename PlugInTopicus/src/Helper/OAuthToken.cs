/*
 * Deserialization target for the token endpoint's JSON reply; the property names match the reply's
 * lower-case field names.
 */
namespace PlugInTopicus.Helper
{
    public class OAuthToken
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string vaultSession { get; set; }
    }
}
