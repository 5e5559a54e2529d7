/*
 * Holds a single token string, which starts empty rather than null.
 */
namespace PlugInCyberArk.DataObjects
{
    public class CyberArkUserToken
    {
        public string Token = string.Empty;
    }
}
