using System;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using prileno.vSIT2;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Makes a connection's credentials ready to use: environment variables in the user name and
    /// domain (e.g. %USERNAME%, %USERDOMAIN%) are replaced, and credentials that always ask for
    /// their password get it from the user now.
    /// </summary>
    public class CredArgumentsParser
    {
        /// <summary>False when the user cancelled the password prompt.</summary>
        public bool ParseConnectionCredentials(ConnectionParameter connParams)
        {
            CredentialsParameter credentials = connParams.CredentialsParameter;
            if (credentials == null || credentials.CredentialsProperties == null)
                return true;
            CredentialsProperties props = credentials.CredentialsProperties;
            props.Username = Environment.ExpandEnvironmentVariables(props.Username ?? string.Empty);
            props.Domain = Environment.ExpandEnvironmentVariables(props.Domain ?? string.Empty);
            if (!props.AlwaysPromptForPassword)
                return true;
            using (PasswordDialog dialog = new PasswordDialog(false))
            {
                dialog.CustomTitle = credentials.BaseItem != null && !string.IsNullOrEmpty(credentials.BaseItem.Text)
                    ? credentials.BaseItem.Text
                    : (string.IsNullOrEmpty(props.Domain) ? props.Username : props.Domain + "\\" + props.Username);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                props.Password = vSecureIT2.SetClearTextPassword(dialog.Password);
            }
            return true;
        }
    }
}
