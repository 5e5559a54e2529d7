/*
 * Shows saved sessions from either the per-user registry or an XML list held in a global settings
 * property, and lets the user remove checked sessions or copy them to the other store. The
 * constructor loads the datastore list first and then the source picked in the radio group, so
 * both caches are filled before any copy. Each list item's Tag holds its PuttySession, and Remove
 * and Copy To read the radio group's value to decide which store they act on. Datastore edits are
 * made on m_DatasourceSessions and then written back in one go through PuttySessions, while
 * registry edits go straight to the registry and are then reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using System.Web;
using CloudAdminAPI.Access;
using PlugInSSHTelnet.DataObjects;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Helper;
using Common = CommonHelper.Helper;

namespace PlugInSSHTelnet.Dialogs
{
    public partial class PuttyStoreDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilt from the registry on every LoadFromRegistry call; copying from the datastore
        /// checks it to find sessions that already exist.
        /// </summary>
        private System.Collections.Generic.List<PuttySession> m_RegistrySessions = new System.Collections.Generic.List<PuttySession>();
        /// <summary>
        /// Working copy of the datastore list; Remove and Copy To change it and then save the whole
        /// list through PuttySessions.
        /// </summary>
        private System.Collections.Generic.List<PuttySession> m_DatasourceSessions = new System.Collections.Generic.List<PuttySession>();

        public PuttyStoreDialog()
        {
            InitializeComponent();
            LocalizeControls();
            // Fills the datastore cache without showing it, so conflict checks work while the
            // registry view is shown.
            LoadFromDataSource(false);
            // The designer sets EditValue before it attaches the change handler, so this explicit
            // call loads the first view and sets the Copy To caption.
            radioGroupSource_SelectedIndexChanged(null, null);
            // Attached only after the lists are loaded; the call after it, with nothing checked,
            // disables Remove and Copy To.
            listView1.ItemChecked += new ItemCheckedEventHandler(listView1_ItemChecked);
            listView1_ItemChecked(null, null);

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(PuttyStoreDialog_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(PuttyStoreDialog_HelpRequested);
        }

        private void PuttyStoreDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 opens the same topic as the title bar help button.
            PuttyStoreDialog_HelpButtonClicked(null, null);
        }

        private void PuttyStoreDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // e is null when called from HelpRequested; cancelling the button event stops the form
            // from switching to its context-help cursor.
            if (e != null) { e.Cancel = true; }
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.VSphereAddRemoveConnections);
        }
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Ignores its arguments, so other methods call it with nulls to refresh the button
            // state.
            bool enabled = listView1.CheckedItems.Count > 0;
            simpleButtonRemove.Enabled = enabled;
            simpleButtonCopyTo.Enabled = enabled;
        }
        private void LocalizeControls()
        {
            this.Text = Properties.Resources.PuttyStoreTitle;
            labelInfo.Text = Properties.Resources.PuttyStoreInfo;
            simpleButtonSelectAll.Text = Properties.Resources.PuttyStoreCheckAll;
            simpleButtonSelectNone.Text = Properties.Resources.PuttyStoreUncheckAll;
            simpleButtonRemove.Text = CloudAdminResources.Resources.ButtonRemove;
            simpleButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
            // Only the shown Description is localized; each item's Value stays "Registry" or
            // "Datastore", which the string comparisons below rely on.
            radioGroupSource.Properties.Items[0].Description = Properties.Resources.PuttyStoreRegistry;
            radioGroupSource.Properties.Items[1].Description = Properties.Resources.PuttyStoreDatasource;
        }

        private void LoadPuttySessionsToListView(System.Collections.Generic.List<PuttySession> sessions)
        {
            // Cleared before the null check, so a null list leaves the view empty.
            listView1.Items.Clear();
            if (sessions == null) { return; }
            // Sorts the cached list in place with PuttySession's own ordering, so the cache order
            // matches the view.
            sessions.Sort();
            foreach (PuttySession session in sessions)
            {
                // Only the shown text is URL-decoded; the Tag keeps the session with its stored
                // name, which is used as the registry subkey name.
                ListViewItem item = new ListViewItem(HttpUtility.UrlDecode(session.Name));
                item.Tag = session;
                listView1.Items.Add(item);
            }
            // All new items start unchecked, so Remove and Copy To are disabled again.
            listView1_ItemChecked(null, null);
        }

        private void LoadFromRegistry(bool showInListView)
        {
            // Cleared first, so a missing sessions key gives an empty list.
            m_RegistrySessions.Clear();
            Microsoft.Win32.RegistryKey regSessions = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\SimonTatham\\PuTTY\\Sessions");
            if (regSessions != null)
            {
                // Subkey names are read before the parent key is closed; each session key is then
                // opened again by its full path.
                string[] sessionNames = regSessions.GetSubKeyNames();
                if (regSessions != null) { regSessions.Close(); }
                if (sessionNames != null)
                {
                    foreach (string sessionName in sessionNames)
                    {
                        Microsoft.Win32.RegistryKey regSessionsSession = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\SimonTatham\\PuTTY\\Sessions\\" + sessionName);
                        if (regSessionsSession != null)
                        {
                            PuttySession session = new PuttySession();
                            session.Name = sessionName;
                            string[] itemNames = regSessionsSession.GetValueNames();
                            foreach (string itemName in itemNames)
                            {
                                PuttySessionItem item = new PuttySessionItem();
                                item.Name = itemName;
                                // Kind is kept with the value so SaveSessionToRegistry writes each
                                // value back with the same registry type.
                                item.Kind = regSessionsSession.GetValueKind(itemName);
                                item.Value = regSessionsSession.GetValue(itemName);
                                session.Items.Add(item);
                            }
                            m_RegistrySessions.Add(session);
                        }
                    }
                }
            }
            if (showInListView) { LoadPuttySessionsToListView(m_RegistrySessions); }
        }

        private void LoadFromDataSource(bool showInListView)
        {
            // Replaces the cache with a fresh read of the stored list each time.
            m_DatasourceSessions = PuttySessions;
            if (showInListView) { LoadPuttySessionsToListView(m_DatasourceSessions); }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private bool RemoveSessionFromRegistry(PuttySession session)
        {
            try
            {
                // Opened writable; passing false to DeleteSubKey means a session that is already
                // gone is not an error. Any exception is shown as an error message and turns into
                // false.
                Microsoft.Win32.RegistryKey regSessions = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\SimonTatham\\PuTTY\\Sessions", true);
                regSessions.DeleteSubKey(session.Name, false);
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.PuttyStoreRemoveFailed, ex.Message);
                return false;
            }
            return true;
        }
        private bool SaveSessionToRegistry(PuttySession session)
        {
            try
            {
                Microsoft.Win32.RegistryKey regSessions = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\SimonTatham\\PuTTY\\Sessions", true);
                // Creates the sessions key when it does not exist yet, so a first copy into an
                // empty registry still works.
                if (regSessions == null)
                {
                    regSessions = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\SimonTatham\\PuTTY\\Sessions");
                }
                // CreateSubKey also opens an existing key; values are then set by name, and values
                // not in the session stay in place.
                Microsoft.Win32.RegistryKey regSessionsSession = regSessions.CreateSubKey(session.Name);
                foreach (PuttySessionItem item in session.Items)
                {
                    regSessionsSession.SetValue(item.Name, item.Value, item.Kind);
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.PuttyStoreSaveFailed, ex.Message);
                return false;
            }
            return true;
        }

        public static System.Collections.Generic.List<PuttySession> PuttySessions
        {
            get
            {
                // Reads the XML string from the global settings property; a null result becomes an
                // empty list, so callers never get null.
                System.Collections.Generic.List<PuttySession> sessions = (System.Collections.Generic.List<PuttySession>)Common.SerializerFunctions.GetObjectFromXmlString(typeof(System.Collections.Generic.List<PuttySession>), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, CloudAdminAPI.BaseIds.NodeTypeIds.Settings, CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_PuttySessions));
                if (sessions == null) { return new System.Collections.Generic.List<PuttySession>(); }
                return sessions;
            }
            set
            {
                // Serializes the whole list and stores it with an empty user id, replacing the
                // stored value as a whole.
                PropertiesItemData item = new PropertiesItemData();
                item.ItemId = ConfigDataAccessor.SettingsId;
                item.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_PuttySessions;
                item.UserId = Guid.Empty;
                item.XmlData = Common.SerializerFunctions.GetXmlStringForObject(typeof(System.Collections.Generic.List<PuttySession>), value);
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, item);
            }
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            // Each change raises ItemChecked, which updates the Remove and Copy To buttons.
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked = true;
            }
        }

        private void simpleButtonSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked = false;
            }
        }

        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.CheckedItems)
            {
                PuttySession session = (PuttySession)item.Tag;
                // The source is read again for each checked item; registry sessions are deleted at
                // once, datastore sessions only from the cache.
                if (radioGroupSource.EditValue.ToString() == "Registry")
                {
                    RemoveSessionFromRegistry(session);
                }
                else
                {
                    m_DatasourceSessions.Remove(session);
                }
            }
            // The datastore list is saved once after all removals and then reloaded; the registry
            // view is simply read again.
            if (radioGroupSource.EditValue.ToString() == "Datastore")
            {
                PuttySessions = m_DatasourceSessions;
                LoadFromDataSource(true);
            }
            else
            {
                LoadFromRegistry(true);
            }
        }

        private void simpleButtonCopyTo_Click(object sender, EventArgs e)
        {
            //check if any desttination sesion already exists
            bool hasConflict = false;
            // With Registry shown, checked registry sessions are copied into the datastore list.
            if (radioGroupSource.EditValue.ToString() == "Registry")
            {
                //copy from Registry to Datastore
                foreach (ListViewItem item in listView1.CheckedItems)
                {
                    PuttySession session = (PuttySession)item.Tag;
                    // List.Contains uses PuttySession's equality, so that equality decides what
                    // counts as a conflict.
                    if (m_DatasourceSessions.Contains(session))
                    {
                        hasConflict = true;
                    }
                }
                // Starts as No, so when nothing conflicts the No branch adds every checked
                // session.
                DialogResult overwrite = DialogResult.No;
                if (hasConflict)
                {
                    overwrite = DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.PuttyStoreCopyOverwriteDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                }
                if (overwrite == DialogResult.Cancel) { return; }
                // Yes removes the equal datastore entry and appends the registry one, so the copy
                // replaces it.
                if (overwrite == DialogResult.Yes)
                {
                    foreach (ListViewItem item in listView1.CheckedItems)
                    {
                        PuttySession session = (PuttySession)item.Tag;
                        if (m_DatasourceSessions.Contains(session))
                        {
                            m_DatasourceSessions.Remove(session);
                        }
                        m_DatasourceSessions.Add(session);
                    }
                }
                // No keeps existing datastore entries and adds only sessions it does not contain
                // yet.
                if (overwrite == DialogResult.No)
                {
                    foreach (ListViewItem item in listView1.CheckedItems)
                    {
                        PuttySession session = (PuttySession)item.Tag;
                        if (!m_DatasourceSessions.Contains(session))
                        {
                            m_DatasourceSessions.Add(session);
                        }
                    }
                }
                // Written once, after every checked session has been handled.
                PuttySessions = m_DatasourceSessions;
                DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.PuttyStoreCopySuccessfulDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //copy from Datasource to Registry
                foreach (ListViewItem item in listView1.CheckedItems)
                {
                    PuttySession session = (PuttySession)item.Tag;
                    // m_RegistrySessions holds the registry as it was last loaded, which is what
                    // the conflict check compares against.
                    if (m_RegistrySessions.Contains(session))
                    {
                        hasConflict = true;
                    }
                }   
                DialogResult overwrite = DialogResult.No;
                if (hasConflict)
                {
                    overwrite = DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.PuttyStoreCopyOverwriteDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                }
                if (overwrite == DialogResult.Cancel) { return; }
                if (overwrite == DialogResult.Yes)
                {
                    foreach (ListViewItem item in listView1.CheckedItems)
                    {
                        PuttySession session = (PuttySession)item.Tag;
                        // Deleting the subkey first means values that only the old registry
                        // session had are not left behind by SaveSessionToRegistry.
                        RemoveSessionFromRegistry(session);
                        SaveSessionToRegistry(session);
                    }
                }
                if (overwrite == DialogResult.No)
                {
                    foreach (ListViewItem item in listView1.CheckedItems)
                    {
                        PuttySession session = (PuttySession)item.Tag;
                        // Sessions already in the registry cache are skipped, so their existing
                        // registry keys stay unchanged.
                        if (!m_RegistrySessions.Contains(session))
                        {
                            SaveSessionToRegistry(session);
                        }
                    }
                }
                DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.PuttyStoreCopySuccessfulDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void radioGroupSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the item Value, not the localized Description; the view is reloaded and the
            // Copy To caption names the opposite store.
            if (radioGroupSource.EditValue.ToString() == "Registry")
            {
                LoadFromRegistry(true);
                simpleButtonCopyTo.Text = Properties.Resources.PuttyStoreCopyToDatastore;
            }
            else if (radioGroupSource.EditValue.ToString() == "Datastore")
            {
                LoadFromDataSource(true);
                simpleButtonCopyTo.Text = Properties.Resources.PuttyStoreCopyToRegistry;
            }
        }
    }
}
