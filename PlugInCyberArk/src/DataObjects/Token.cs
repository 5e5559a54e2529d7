/*
 * Holds two strings, text and token, both null until assigned.
 */
namespace PlugInCyberArk.DataObjects
{
    public class Token
    {
        public string text
        {
            get; set;
        }

        public string token
        {
            get; set;
        }
    }
}
