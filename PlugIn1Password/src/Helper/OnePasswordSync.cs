/*
 * Runs a 1Password sync for one credential folder. It checks settings and credentials, opens a
 * PowerShell runspace and logs on through a helper chosen by CLI version. It then reads the
 * private and shared vaults into a flat list, signs out, writes that list into the folder tree
 * inside a data transaction and saves the updated sync properties. The same logon and signout path
 * also fetches a single credential. A progress dialog, created only when an owner window is given,
 * is shared through a field and released by Dispose.
 */
using PlugIn1Password.DataObjects;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using CloudAdminAPI.Interfaces;


namespace PlugIn1Password.Helper
{
    public class OnePasswordSync : IDisposable
    {
        #region Vars & Props

        /// <summary>
        /// The vault readers fill this by reference during CreateOnePasswordSourceStructureList,
        /// and SyncOnePassword reads it when it builds the sync options. It is therefore only
        /// meaningful after the list has been built.
        /// </summary>
        private string m_ExternalIdPrivateFolder = string.Empty;
        /// <summary>
        /// This is loaded once in the constructor, so later edits to the stored settings are not
        /// seen by this instance.
        /// </summary>
        private OnePasswordSettings m_Settings;
        private OnePasswordSyncProperties m_SyncProperties;
        private IWin32Window m_Owner;
        /// <summary>
        /// This is null when no owner window was given, as in silent runs, and every use checks for
        /// null first.
        /// </summary>
        private DialogProgress m_Progress;

        #endregion Vars & Props

        #region Constructor

        public OnePasswordSync(OnePasswordSyncProperties props)
        {
            m_Settings = OnePasswordConfigDataAccessor.OnePasswordSettings;
            m_SyncProperties = props;
        }
        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Returns true only after the tree sync and the property save have both finished. Each
        /// failed early check returns false, with an error message for missing settings, a missing
        /// CLI path or unreadable credentials.
        /// </summary>
        public bool SyncOnePassword(IWin32Window owner, Guid startItemId, bool showMessage = true)
        {
            if (m_Settings == null)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, Properties.Resources.SyncErrorReadingEnvironmentData);
                return false;
            }

            // OpPath must name an existing file because it is run as the 1Password CLI inside
            // PowerShell for logon and signout.
            if (string.IsNullOrEmpty(m_Settings.OpPath) || !File.Exists(m_Settings.OpPath))
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, Properties.Resources.SyncErrorEnvironmentNoOpPath);
                return false;
            }

            m_Owner = owner;
            CredentialsParameter credParam = StandardItemHelper.GetCredentials(m_SyncProperties.CredentialsId);
            if (credParam == null)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                return false;
            }

            // A credential that always prompts needs a window: in silent mode or without an owner
            // the sync ends with false and no message, and cancelling the dialog does the same.
            // The entered password goes into the sync properties, which are passed on to the vault
            // helper.
            if (credParam.CredentialsProperties.AlwaysPromptForPassword)
            {
                if (ConfigDataAccessor.RunInSilentMode || owner == null)
                {
                    return false;
                }

                using (PasswordDialog passDialog = new PasswordDialog(false))
                {
                    passDialog.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, credParam.BaseItem.Text);
                    if (passDialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        return false;
                    }

                    m_SyncProperties.CredPwd = passDialog.Password;
                }
            }

            if (m_Owner != null)
            {
                m_Progress = new DialogProgress(ConfigDataAccessor.ActiveSyncLogging);
                m_Progress.Show(m_Owner);
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<CredSyncParameter> syncList = new List<CredSyncParameter>();
                // On failure the finally block still resets the cursor and closes the progress
                // dialog unless sync logging is active. The reader has already reported the error.
                if (!CreateOnePasswordSourceStructureList(owner, ref syncList))
                {
                    return false;
                }

                // The progress dialog is closed once the vaults have been read, before the tree
                // sync starts.
                if (m_Progress != null)
                {
                    m_Progress.Close();
                    m_Progress = null;
                }

                SyncOptions options = new SyncOptions();
                options.DeleteOption = m_SyncProperties.DeleteOption;
                options.ImportOnly = false;
                options.ExcludePersonalFolder = !m_SyncProperties.SyncPrivateVault;
                options.ExcludePublicFolders = !m_SyncProperties.SyncSharedVault;
                // Credentials are resolved externally for every sync type except Import.
                options.ResolveCredExternal = m_SyncProperties.SyncType != (int)SyncOptions.SyncTypes.Import;
                options.PersonalFolderExternalIdentifier = m_ExternalIdPrivateFolder;
                IBaseItem startBaseItem = DataAccessor.BaseItemGet(startItemId);
                // The tree sync runs inside one transaction, which is committed here or rolled
                // back in the catch block.
                DataAccessor.StartTransaction();
                Dictionary<Guid, string> credsSynced = null;
                CredSyncHelper.SyncSubObjects(owner, startBaseItem, syncList, options, CredSyncColumns.GetSyncColumns(), ref credsSynced, "1Password", showMessage);
                DataAccessor.EndTransaction(true);

                // LastSync is set in UTC and saved with the other sync properties on the folder,
                // under the property id the plug-in registers for 1Password credential folders.
                m_SyncProperties.LastSync = DateTime.UtcNow;

                // save properties
                PropertiesItemData props = new PropertiesItemData();
                props.ItemId = startItemId;
                props.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_1Password;
                props.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(OnePasswordSyncProperties), m_SyncProperties);
                DataAccessor.PropertiesSet(startBaseItem, props);

                if (!ConfigDataAccessor.RunInSilentMode)
                {
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startBaseItem);
                }
            }
            catch (Exception)
            {
                // Any exception during the read or the tree sync rolls back the data transaction,
                // and this method returns false without posting its own message.
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                // With sync logging active the dialog stays open so its log remains visible, and
                // Dispose releases it later.
                if (!ConfigDataAccessor.ActiveSyncLogging && m_Progress != null)
                {
                    m_Progress.Close();
                    m_Progress = null;
                }

                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Fills syncList from 1Password, creating the list when it is null. Returns false when
        /// logon fails or any exception occurs; an exception is reported as a warning and, with
        /// sync logging active, also in the progress log. Progress moves through 10, 15, 20 and
        /// then 95 percent.
        /// </summary>
        public bool CreateOnePasswordSourceStructureList(IWin32Window owner, ref List<CredSyncParameter> syncList)
        {
            if (syncList == null)
            {
                syncList = new List<CredSyncParameter>();
            }

            try
            {
                using (Runspace runspace = RunspaceFactory.CreateRunspace())
                {
                    runspace.Open();
                    using (PowerShell powershell = PowerShell.Create())
                    {
                        if (m_Progress != null)
                        {
                            m_Progress.SetProgress(Properties.Resources.Progress_Logon, 10);
                        }

                        SyncHelper syncHelper;
                        // Version1x selects the 1.x helper, and every other version value uses the
                        // 2.x helper.
                        if (m_Settings.Version == OnePasswordCliVersion.Version1x)
                        {
                            syncHelper = new SyncVersion1x(m_Owner, powershell, m_Settings, m_SyncProperties, m_Progress);
                        }
                        else
                        {
                            syncHelper = new SyncVersion2x(m_Owner, powershell, m_Settings, m_SyncProperties, m_Progress);
                        }

                        if (!syncHelper.Logon1Password())
                        {
                            return false;
                        }
                        
                        // The private vault is read first and the shared vaults second, each only
                        // when enabled in the sync properties. Both readers receive
                        // m_ExternalIdPrivateFolder by reference.
                        if (m_SyncProperties.SyncPrivateVault)
                        {
                            if (m_Progress != null)
                            {
                                m_Progress.SetProgress(Properties.Resources.Progress_ReadPrivateVault, 15);
                            }

                            syncHelper.GetCredsFromVault(ref syncList, ref m_ExternalIdPrivateFolder, "Private", false);
                        }
                        
                        if (m_SyncProperties.SyncSharedVault)
                        {
                            if (m_Progress != null)
                            {
                                m_Progress.SetProgress(Properties.Resources.Progress_ReadVaults, 20);
                            }

                            syncHelper.GetVaults(ref syncList, ref m_ExternalIdPrivateFolder);
                        }

                        if (m_Progress != null)
                        {
                            m_Progress.SetProgress(Properties.Resources.Progress_Logoff, 95);
                        }
                        
                        // Signout runs on the same PowerShell instance as the logon, so it is
                        // reached only when logon succeeded and no read threw.
                        Logoff1Password(powershell);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ConfigDataAccessor.ActiveSyncLogging && m_Progress != null)
                {
                    m_Progress.Close();
                    m_Progress = null;
                }

                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Warning, Properties.Resources.SyncErrorReadingFrom1Password, ex, !ConfigDataAccessor.ActiveSyncLogging);
                if (ConfigDataAccessor.ActiveSyncLogging && m_Progress != null)
                {
                    m_Progress.AddProgessItem(Properties.Resources.SyncErrorReadingFrom1Password + " - " + ex.Message, ProgressStatus.ErrorSrc);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Signs out by running the CLI with the PowerShell call operator, where doubling each
        /// single quote keeps a path that contains one valid inside the single-quoted string.
        /// Streams and commands are cleared afterwards so no output or command is left on the
        /// instance.
        /// </summary>
        public void Logoff1Password(PowerShell powershell)
        {
            powershell.AddScript("& '" + m_Settings.OpPath.Replace("'", "''") + "'  signout" );
            powershell.Invoke();
            powershell.Streams.ClearStreams();
            powershell.Commands.Clear();
        }

        /// <summary>
        /// Uses the same logon and signout path, without a progress dialog, to fetch the one
        /// credential named by ident into credProps. The result starts as "?" and becomes "!" only
        /// when the lookup succeeds. An exception leaves it as "?" and puts its text into
        /// errorMessage.
        /// </summary>
        public string GetCredentialsFromOnePassword(ref CredentialsProperties credProps, string ident, ref string errorMessage)
        {
            string state = "?";

            try
            {
                using (Runspace runspace = RunspaceFactory.CreateRunspace())
                {
                    runspace.Open();
                    using (PowerShell powershell = PowerShell.Create())
                    {
                        SyncHelper syncHelper;
                        if (m_Settings.Version == OnePasswordCliVersion.Version1x)
                        {
                            syncHelper = new SyncVersion1x(m_Owner, powershell, m_Settings, m_SyncProperties, null);
                        }
                        else
                        {
                            syncHelper = new SyncVersion2x(m_Owner, powershell, m_Settings, m_SyncProperties, null);
                        }

                        if (!syncHelper.Logon1Password())
                        {
                            return state;
                        }

                        if (syncHelper.GetSingleCreds(ref credProps, ident))
                        {
                            state = "!";
                        }

                        Logoff1Password(powershell);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return state;
        }
        #endregion Public methods

        #region Dispose

        /// <summary>
        /// Only the progress dialog is owned here, and it is disposed when Dispose is called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && m_Progress != null)
            {
                m_Progress.Dispose();
                m_Progress = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Dispose
    }
}
