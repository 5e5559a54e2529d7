/*
 * Asks the user to confirm, then shuts down or reboots one or more Linux hosts over SSH. The
 * confirmation text depends on how many connections are passed and on the restart and allinFolders
 * flags, and declining stops everything. Hosts without credentials, or whose password must be
 * prompted for, are reported as warnings and skipped. For each other host, the stored password is
 * piped to sudo on a new SSH session. Connect failures and command errors are reported per host
 * while the loop carries on.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using System;
using PlugInSSHTelnet.DataObjects;
using CloudAdminCommon.Helper;

namespace PlugInSSHTelnet.Helper
{
    public class LinuxShutdownRestartHelper
    {
        public static void OnShutdownOrRestartServerLinux(List<Guid> connectionIds, bool allinFolders, bool restart)
        {
            // A null or empty list returns at once, so no dialog is shown.
            if (connectionIds == null || connectionIds.Count == 0)
            {
                return;
            }

            string question = "";

            // With one connection the warning names the item, or uses an empty name if no item is
            // found for that id.
            if (connectionIds.Count == 1)
            {
                CloudAdminAPI.Interfaces.IBaseItem item = (CloudAdminAPI.Interfaces.IBaseItem)DataAccessor.BaseItemGet(connectionIds[0]);
                question = string.Format(restart ? Properties.Resources.MessageBox_Restart_Warning : Properties.Resources.MessageBox_Shutdown_Warning, item != null ? item.Text : string.Empty);
            }
            else
            if (connectionIds.Count > 1)
            {
                // With several connections, allinFolders only picks the wording (all items versus
                // the selected ones); the list processed is the same.
                if (restart)
                {
                    question = allinFolders ? Properties.Resources.MessageBox_RestartAll_Warning : Properties.Resources.MessageBox_RestartAllSelected_Warning; 
                }
                else
                {
                    question = allinFolders ? Properties.Resources.MessageBox_ShutdownAll_Warning : Properties.Resources.MessageBox_ShutdownAllSelected_Warning;
                }
            }

            // Any answer other than Yes ends the call before any host is contacted.
            if (XtraMessageBox.Show(question, "Contoso Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            foreach (Guid connectionID in connectionIds)
            {
                CloudAdminCommon.DataObjects.ConnectionParameter connectionParameter = StandardItemHelper.GetConnection(connectionID, false);

                if (connectionParameter != null)
                {
                    if (connectionParameter.CredentialsParameter != null)
                    {
                        // A host set to always prompt has no stored password to pass to sudo, so
                        // it is reported and skipped rather than connected.
                        if (connectionParameter.CredentialsParameter.CredentialsProperties.AlwaysPromptForPassword)
                        {
                            MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Warning, Properties.Resources.RemoteCommandError_Title, string.Format(Properties.Resources.MessageBox_NoPasswordForShutdownOrRestart, connectionParameter.BaseItem.Text));
                            continue;
                        }

                        // 22 is the SSH default. It stays in force if the property object is
                        // missing or its port cannot be converted, since any exception in the
                        // conversion is swallowed.
                        int portAsInt = 22;
                        SSHConnectionProperties sshConnectionProperties = (SSHConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connectionParameter.Properties, typeof(SSHConnectionProperties));

                        try
                        {
                            portAsInt = Convert.ToInt32(sshConnectionProperties.Port);
                        }
                        catch (Exception)
                        {
                            // Port conversion failed. Ignore Error and take default.
                        }


                        string sPassword = prileno.vSIT2.vSecureIT2.GetClearTextPassword(connectionParameter.CredentialsParameter.CredentialsProperties.Password);
                        // Each single quote is closed, escaped and reopened so the password stays
                        // one literal inside the single-quoted echo. For example, ab'c becomes
                        // ab'\''c, giving echo 'ab'\''c' | sudo -S reboot.
                        string sQuotedPassword = sPassword == null ? null : sPassword.Replace("'", "'\\''");

                        // sudo -S reads the password from standard input, which the echo supplies,
                        // so the command needs no terminal.
                        string restartComand = string.Format("echo '{0}' | sudo -S reboot", sQuotedPassword);
                        string shutdownComand = string.Format("echo '{0}' | sudo -S shutdown -h now", sQuotedPassword);

                        // The same clear-text password both opens the SSH session and is piped to
                        // sudo. The using block disposes the client even when a continue leaves it
                        // early.
                        using (Renci.SshNet.SshClient client = new Renci.SshNet.SshClient(connectionParameter.ConnectionProperties.Destination, portAsInt, connectionParameter.CredentialsParameter.CredentialsProperties.Username, sPassword))
                        {
                            try
                            {
                                client.Connect();
                            }
                            catch (Exception e)
                            {
                                // A failed connect is reported and the loop moves on to the
                                // remaining servers in the list.
                                MessagesAccessor.Messages.AddMessage(DesktopAccessor.DesktopInterface.MainWindow, CloudAdminAPI.Access.MessageTypes.Error, "Error on shutdown / reboot", e);
                                continue;
                            }

                            Renci.SshNet.SshCommand sshCommand = client.CreateCommand(restart ? restartComand : shutdownComand);

                            try
                            {
                                // The connection usually drops while the host goes down, so an
                                // exception here is treated as expected; the loop moves on to the
                                // remaining servers.
                                sshCommand.Execute();
                            }
                            catch (Exception)
                            {
                                // exception that there is no command execution... ignore
                                continue;
                            }

                            // Any text on the command's error stream is appended to a warning
                            // naming the host.
                            if (!string.IsNullOrEmpty(sshCommand.Error))
                            {
                                MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Warning, Properties.Resources.RemoteCommandError_Title, string.Format(Properties.Resources.MessageBox_ErrorOnShutdownOrRestartLinux, connectionParameter.BaseItem.Text) + "\r\n" + sshCommand.Error);
                            }

                            // Disconnect is reached only when Execute returned normally.
                            client.Disconnect();
                        }
                    }
                    else
                    {
                        // Connections with no credentials at all get a warning and are not
                        // contacted.
                        MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Warning, Properties.Resources.RemoteCommandError_Title, string.Format(Properties.Resources.MessageBox_NoCredentialsForShutdownOrRestart, connectionParameter.BaseItem.Text));
                    }
                }
            }
        }
    }
}
