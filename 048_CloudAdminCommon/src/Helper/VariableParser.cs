using System;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Replaces the variables in a connection's arguments and page field contents: &lt;username&gt;,
    /// &lt;password&gt; and &lt;domain&gt; from the credentials, &lt;destination&gt; from the connection, and
    /// environment variables (%NAME%).
    /// </summary>
    public class VariableParser
    {
        public static string ParseArgs(string args, Guid itemId, CredentialsParameter credParams = null, ConnectionParameter connParams = null)
        {
            if (string.IsNullOrEmpty(args))
                return args;
            string result = args;
            if (credParams != null && credParams.CredentialsProperties != null)
            {
                CredentialsProperties props = credParams.CredentialsProperties;
                result = Replace(result, "<username>", props.Username);
                result = Replace(result, "<domain>", props.Domain);
                if (result.IndexOf("<password>", StringComparison.OrdinalIgnoreCase) >= 0)
                    result = Replace(result, "<password>", props.Password == null ? string.Empty : prileno.vSIT2.vSecureIT2.GetClearTextPassword(props.Password));
            }
            if (result.IndexOf("<destination>", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (connParams == null)
                    connParams = StandardItemHelper.GetConnectionOnlyWithConnectionProps(itemId);
                if (connParams != null && connParams.ConnectionProperties != null)
                    result = Replace(result, "<destination>", connParams.ConnectionProperties.Destination);
            }
            return Environment.ExpandEnvironmentVariables(result);
        }

        private static string Replace(string text, string variable, string value)
        {
            value = value ?? string.Empty;
            int index = 0;
            while ((index = text.IndexOf(variable, index, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                text = text.Substring(0, index) + value + text.Substring(index + variable.Length);
                index += value.Length;
            }
            return text;
        }
    }
}
