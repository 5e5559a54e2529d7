/*
 * Shows a checklist of synchronized folders at start-up and runs a folder sync for each entry
 * still checked when OK is pressed. Each of the two setters stores its list and rebuilds the whole
 * checklist with connection folders first, so the order in which the caller sets them does not
 * change the row order. Both OK and Cancel go through Remember, which writes the answer into the
 * start-up cache settings only when the remember box is ticked.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using CloudAdminAPI.DataObjects;
    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.DataObjects;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Asked at start-up: which of the synchronized folders (connection folders first, then
    /// credential folders) are synchronized now. OK runs the checked ones; "remember" stores the
    /// answer so that the next start does not ask again.
    /// </summary>
    public class StartupSyncListDialog : CheckListDialogBase
    {
        private readonly CheckEdit checkEditRemember;
        /// <summary>
        /// Both lists start empty so FillList can run when only one of the two setters has been
        /// called.
        /// </summary>
        private List<PropertiesItemData> m_ConnFolderSyncList = new List<PropertiesItemData>();
        private List<PropertiesItemData> m_CredFolderSyncList = new List<PropertiesItemData>();

        public StartupSyncListDialog()
            : base(Properties.Resources.StartupSyncListTitle, Properties.Resources.StartupSyncListInfo)
        {
            this.checkEditRemember = new CheckEdit { Text = Properties.Resources.StartupSyncListRemember, Width = 220 };
            this.panelButtons.Controls.Add(this.checkEditRemember);
            this.simpleButtonOK.Click += this.SimpleButtonOK_Click;
            // Cancel with remember ticked stores "do not ask, do not sync".
            this.simpleButtonCancel.Click += (s, e) => this.Remember(false);
        }

        public List<PropertiesItemData> ConnFolderSyncList
        {
            set
            {
                m_ConnFolderSyncList = value;
                this.FillList();
            }
        }

        public List<PropertiesItemData> CredFolderSyncList
        {
            set
            {
                m_CredFolderSyncList = value;
                this.FillList();
            }
        }

        private void FillList()
        {
            // Clearing first keeps repeated setter calls from adding the same folders twice.
            this.ClearEntries();
            foreach (PropertiesItemData prop in m_ConnFolderSyncList)
            {
                this.AddFolder(prop);
            }
            foreach (PropertiesItemData prop in m_CredFolderSyncList)
            {
                this.AddFolder(prop);
            }
        }

        private void AddFolder(PropertiesItemData prop)
        {
            IBaseItem folder = DataAccessor.BaseItemGet(prop.ItemId);
            // Entries start checked. When the item lookup returns null, the row shows the item id
            // as its text instead of a name.
            this.AddEntry(prop, folder != null ? folder.Text : prop.ItemId.ToString(), true);
        }

        /// <summary>
        /// With "remember" checked the start-up no longer asks: it syncs automatically when the
        /// user chose to sync, and not at all otherwise.
        /// </summary>
        private void Remember(bool runSync)
        {
            if (this.checkEditRemember.Checked)
            {
                // The settings object is read, changed and assigned back, so the change is stored
                // through the ConfigDataAccessor setter.
                StartupCacheSettings settings = ConfigDataAccessor.StartupCacheSettings;
                settings.AskForSync = false;
                settings.RunAutoSync = runSync;
                ConfigDataAccessor.StartupCacheSettings = settings;
            }
        }

        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            List<PropertiesItemData> selected = this.GetValues<PropertiesItemData>(true);
            // Choosing no folder counts as declining. With remember ticked, OK with nothing
            // checked stores RunAutoSync false, the same as Cancel.
            this.Remember(selected.Count > 0);

            this.Cursor = Cursors.WaitCursor;
            foreach (PropertiesItemData prop in selected)
            {
                // Folders are synced one after another from the click handler. The parent window
                // is the dialog's owner, or the dialog itself when it has no owner.
                PlugInAccessor.SyncFolder(this.Owner ?? (IWin32Window)this, prop.ItemId, prop, false);
            }
            this.Cursor = Cursors.Default;
        }
    }
}
