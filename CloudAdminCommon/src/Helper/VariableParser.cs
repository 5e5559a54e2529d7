using System;
using System.Collections.Generic;
using CloudAdminCommon.DataObjects;
using prileno.vSIT2;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Replaces the variables in a text given for a connection (a start program, a web form
    /// field, SSH parameters): %Destination%, %Name%, %IpAddress%, %Username%, %Domain% and
    /// %Password% of the connection and its credentials, the given variables, then the
    /// environment variables. Names are matched without regard to case.
    /// </summary>
    public static class VariableParser
    {
        public static string ParseArgs(string args, Guid itemId, CredentialsParameter credParams = null, Dictionary<string, string> variables = null)
        {
            if (string.IsNullOrEmpty(args))
                return args;
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            ConnectionParameter connParams = itemId == Guid.Empty ? null : StandardItemHelper.GetConnectionOnlyWithConnectionProps(itemId);
            if (connParams != null)
            {
                values["Destination"] = connParams.ConnectionProperties.Destination;
                values["IpAddress"] = connParams.ConnectionProperties.IpAddress;
                values["Name"] = connParams.BaseItem.Text;
            }
            if (credParams != null && credParams.CredentialsProperties != null)
            {
                values["Username"] = credParams.CredentialsProperties.Username;
                values["Domain"] = credParams.CredentialsProperties.Domain;
                values["Password"] = credParams.CredentialsProperties.Password == null ? string.Empty : vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
            }
            if (variables != null)
            {
                foreach (KeyValuePair<string, string> variable in variables)
                    values[variable.Key] = variable.Value;
            }
            foreach (KeyValuePair<string, string> value in values)
                args = Replace(args, "%" + value.Key + "%", value.Value ?? string.Empty);
            return Environment.ExpandEnvironmentVariables(args);
        }

        internal static string Replace(string text, string variable, string value)
        {
            for (int index = text.IndexOf(variable, StringComparison.OrdinalIgnoreCase); index >= 0; index = text.IndexOf(variable, index + value.Length, StringComparison.OrdinalIgnoreCase))
                text = text.Substring(0, index) + value + text.Substring(index + variable.Length);
            return text;
        }
    }
}
