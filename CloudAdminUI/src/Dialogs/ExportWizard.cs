/*
 * Runs a five-page DevExpress wizard that exports chosen data either as an RDE file or as a CSV of
 * connections. The constructor fills the column list, builds the source tree and restores the
 * saved column choice. It then wires the event handlers and calls the action handler once, so the
 * destination path and the visible controls match the default "rde" choice. CustomizeControls
 * recomputes which controls show and whether the destination page allows Next whenever the action,
 * destination or password fields change. Moving onto the completion page runs StartExport, which
 * reads the tree node fields set by LoadSourceList; m_Summary carries the result text onto that
 * page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.DataObjects;
using CloudAdminDataAccess;
using CloudAdminUI.Properties;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminResources;
using CommonHelper.License;
using ItemCheckEventArgs = System.Windows.Forms.ItemCheckEventArgs;
using Resources = CloudAdminUI.Properties.Resources;

namespace CloudAdminUI.Dialogs
{
    public partial class ExportWizard : XtraForm
    {
        /// <summary>
        /// Log and settings child nodes are created by LoadSourceList every time it runs, so
        /// ExportRde reads their Checked state without null checks.
        /// </summary>
        TreeListNode logError;
        TreeListNode logChange;
        TreeListNode logSecurity;
        TreeListNode logLogbook;
        TreeListNode logHistory;
        TreeListNode settingsUserSpecific;
        TreeListNode settingsEnvironment;
        /// <summary>
        /// Top-level item roots are assigned only when a node with the matching root id exists in
        /// the built tree, so each one may stay null and is null-checked before use.
        /// </summary>
        TreeListNode rootApplications;
        TreeListNode rootCredentials;
        TreeListNode rootConnections;
        TreeListNode rootFavorites;
        TreeListNode rootLayouts;
        TreeListNode rootViews;
        TreeListNode rootLogs;
        /// <summary>
        /// rootPrefs and rootLogs are always assigned in LoadSourceList, unlike the item roots
        /// above.
        /// </summary>
        TreeListNode rootPrefs;
        /// <summary>
        /// Set by SaveCsvColumnList just before the CSV export and passed to the CSV helper as the
        /// columns to write.
        /// </summary>
        List<string> m_CsvColumns;
        /// <summary>
        /// Result text shown on the completion page; the export methods set it to a done or error
        /// resource string.
        /// </summary>
        string m_Summary;

        /// <summary>
        /// Order matters: LocalizeControls adds the column items that LoadCsvColumnList then
        /// checks. Handlers are attached only after loading, so the SetItemChecked calls during
        /// loading do not raise CheckedListBoxColumns_ItemCheck.
        /// </summary>
        public ExportWizard()
        {
            InitializeComponent();
            LocalizeControls();
            LoadSourceList();
            LoadCsvColumnList();
            HelpButtonClicked += ExportWizard_HelpButtonClicked;
            HelpRequested += ExportWizard_HelpRequested;
            buttonEditDestination.ButtonClick += ButtonEditDestination_ButtonClick;
            buttonEditDestination.TextChanged += ButtonEditDestination_TextChanged;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            checkedListBoxColumns.ItemCheck += CheckedListBoxColumns_ItemCheck;
            buttonEditPassword.ButtonClick += ButtonEditPassword_ButtonClick;
            // Called with null arguments because the handler ignores them. It sets the default
            // destination path and runs CustomizeControls for the initial action.
            radioGroupAction_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// The password editor is read-only, so this dialog is the only way to enter a password.
        /// Setting Text changes the editor value, which raises EditValueChanged and re-runs
        /// CustomizeControls so the Next state follows.
        /// </summary>
        private void ButtonEditPassword_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (PasswordDialog dialog = new PasswordDialog(true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    buttonEditPassword.Text = dialog.Password;
                }
            }
        }
        /// <summary>
        /// Shows the column list only for "csv" and the password row only for "rde". It also
        /// enables the password button only while protection is checked, and decides whether the
        /// destination page may continue.
        /// </summary>
        private void CustomizeControls()
        {
            labelCsvColumnSelection.Visible = ((string)radioGroupAction.EditValue) == "csv";
            checkedListBoxColumns.Visible = ((string)radioGroupAction.EditValue) == "csv";
            checkEditPassword.Visible = ((string)radioGroupAction.EditValue) == "rde";
            buttonEditPassword.Visible = checkEditPassword.Visible;
            buttonEditPassword.Properties.Buttons[0].Enabled = checkEditPassword.Checked;
            // Unchecking protection clears any entered password, so an unprotected export never
            // carries a stale one; then only a destination is needed. Clearing the text re-enters
            // this method through EditValueChanged, and that second pass makes the same
            // assignments.
            if (!checkEditPassword.Checked)
            {
                buttonEditPassword.Text = string.Empty;
                wizardPageDestination.AllowNext = !string.IsNullOrEmpty(buttonEditDestination.Text);
                return;
            }
            // With protection checked, both fields must be non-empty. Example: destination set but
            // password empty disables Next until the password dialog returns OK.
            wizardPageDestination.AllowNext = (!string.IsNullOrEmpty(buttonEditPassword.Text) && !string.IsNullOrEmpty(buttonEditDestination.Text));
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so the item being toggled is judged by
        /// e.NewValue and all others by their current state. Example: three items with only index 1
        /// checked; unchecking index 1 gives no checked item, and Next is disabled.
        /// </summary>
        private void CheckedListBoxColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The column list is hidden in RDE mode, so its checks must not affect that mode's
            // Next state.
            if (((string)radioGroupAction.EditValue) != "csv")
            {
                return;
            }
            bool anyColumnChecked = false;
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                bool bChecked = i == e.Index ? e.NewValue == CheckState.Checked : checkedListBoxColumns.GetItemChecked(i);
                if (bChecked)
                {
                    anyColumnChecked = true;
                }
            }
            wizardPageDestination.AllowNext = anyColumnChecked;
        }

        private void ButtonEditDestination_TextChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditPassword_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void buttonEditPassword_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Each change of action resets the destination to a default file name for that format,
        /// replacing any path the user picked. The assignment raises TextChanged; the explicit call
        /// below also covers the case where the text does not change.
        /// </summary>
        private void radioGroupAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonEditDestination.Text = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rocket Remote Desktop"),
                    ((string)radioGroupAction.EditValue) == "rde" ? "export.rde" : "connections.csv");
            CustomizeControls();
        }

        /// <summary>
        /// Handles two transitions: entering the source page going forward, and entering the
        /// completion page, which performs the export.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.Page == wizardPageSourceSelect &&
                e.Direction == Direction.Forward)
            {
                // In CSV mode every root except connections is hidden. AddIdFromNode skips hidden
                // nodes, so a hidden root is not collected even if checked.
                var isRde = ((string)radioGroupAction.EditValue) == "rde";

                if (rootCredentials != null)
                {
                    rootCredentials.Visible = isRde;
                }
                if (rootApplications != null)
                {
                    rootApplications.Visible = isRde;
                }
                if (rootPrefs != null)
                {
                    rootPrefs.Visible = isRde;
                }
                if (rootLogs != null)
                {
                    rootLogs.Visible = isRde;
                }
                if (rootFavorites != null)
                {
                    rootFavorites.Visible = isRde;
                }
                if (rootLayouts != null)
                {
                    rootLayouts.Visible = isRde;
                }
                if (rootViews != null)
                {
                    rootViews.Visible = isRde;
                }
            }
            // Any other page change proceeds untouched.
            if (e.Page != completionWizardPage1)
            {
                return;
            }
            // A false result, for example when the user declines to overwrite an existing file,
            // cancels the move, so the wizard stays on the destination page. The summary text is
            // assigned either way.
            e.Cancel = !StartExport();
            completionWizardPage1.FinishText = m_Summary;
        }

        private void ButtonEditDestination_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The filter follows the chosen format. CheckWritePermission is turned off, and the
            // chosen path is copied into the destination editor, whose TextChanged re-runs
            // CustomizeControls.
            using (XtraSaveFileDialog XtraSaveFileDialog = new XtraSaveFileDialog())
            {
                XtraSaveFileDialog.InitialDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rocket Remote Desktop");
                if (((string)radioGroupAction.EditValue) == "csv")
                {
                    XtraSaveFileDialog.Filter = Resources.ExportWizard_FileFilter_CSV;
                }
                else
                {
                    XtraSaveFileDialog.Filter = Resources.ExportWizard_FileFilter_RDE;
                }
                XtraSaveFileDialog.CheckWritePermission = DefaultBoolean.False;
                if (XtraSaveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    buttonEditDestination.Text = XtraSaveFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// F1 help is routed to the same handler as the title-bar help button. Passing null is
        /// allowed because that handler checks e before using it.
        /// </summary>
        void ExportWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ExportWizard_HelpButtonClicked(null, null);
        }
        /// <summary>
        /// Setting Cancel stops the form from entering its built-in click-for-help mode, so only
        /// the help topic opens.
        /// </summary>
        void ExportWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (e != null)
            {
                e.Cancel = true;
            }
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.Export);
        }

        /// <summary>
        /// Applies resource strings to the form and pages and fills the CSV column list. The item
        /// order here is the order in which SaveCsvColumnList stores names.
        /// </summary>
        private void LocalizeControls()
        {
            Text = Resources.ExportWizard_Title;

            IconOptions.SvgImage = SvgImages.Import;
            checkEditPassword.Text = Resources.ExportWizard_PasswordProtection;
            radioGroupAction.Properties.Items[0].Description = Resources.ExportWizard_SelectType_RDE;
            radioGroupAction.Properties.Items[1].Description = Resources.ExportWizard_SelectType_CSV;

            labelDestination.Text = Resources.ExportWizard_DestinationFile;
            wizardPageSourceSelect.Text = Resources.ExportWizard_SourceSelectionTitle;
            wizardPageSourceSelect.DescriptionText = Resources.ExportWizard_SourceSelectionDescription;
            wizardPageDestination.Text = Resources.ExportWizard_Destination_Title;
            wizardPageDestination.DescriptionText = Resources.ExportWizard_Destination_Description;
            wizardPageAction.Text = Resources.ExportWizard_SelectType_Title;
            wizardPageAction.DescriptionText = Resources.ExportWizard_SelectType_Description;
            labelCsvColumnSelection.Text = Resources.ExportWizard_SelectCsvColumns;

            checkedListBoxColumns.Items.Add("ConnectionId");
            checkedListBoxColumns.Items.Add("ConnectionName");
            checkedListBoxColumns.Items.Add("ConnectionDestination");
            checkedListBoxColumns.Items.Add("ConnectionDescription");
            checkedListBoxColumns.Items.Add("ConnectionExternalId");
            checkedListBoxColumns.Items.Add("ConnectionImageId");
            checkedListBoxColumns.Items.Add("ConnectionPort");
            checkedListBoxColumns.Items.Add("ConnectionUrl");
            checkedListBoxColumns.Items.Add("ConnectionIpAddress");
            checkedListBoxColumns.Items.Add("ConnectionMACAddress");
            checkedListBoxColumns.Items.Add("ConnectionProtocol");
            checkedListBoxColumns.Items.Add("ConnectionCustom1");
            checkedListBoxColumns.Items.Add("ConnectionCustom2");
            checkedListBoxColumns.Items.Add("ConnectionCustom3");
            checkedListBoxColumns.Items.Add("FolderName");
            // The three RDP columns exist only when this environment setting is on. Saved
            // selections that name them are then ignored by LoadCsvColumnList.
            if (ConfigDataAccessor.CommonEnvSettings.ShowCsvRdp)
            {
                checkedListBoxColumns.Items.Add("RdpStartProgram");
                checkedListBoxColumns.Items.Add("RdpExecutablePath");
                checkedListBoxColumns.Items.Add("RdpStartFolder");
            }


        }

        /// <summary>
        /// Restores the column choice saved by an earlier export. A null or empty saved list means
        /// nothing was saved, so every column starts checked.
        /// </summary>
        private void LoadCsvColumnList()
        {
            List<string> oCsvColumns = ConfigDataAccessor.InternalSettings.CsvColumns;
            if (oCsvColumns == null)
            {
                oCsvColumns = new List<string>();
            }
            if (oCsvColumns.Count == 0)
            {
                for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
                {
                    checkedListBoxColumns.SetItemChecked(i, true);
                }
                return;
            }
            // Otherwise exactly the saved names are checked. Example: saved {ConnectionName,
            // FolderName} checks those two items and unchecks all others; saved names not in the
            // list are dropped silently.
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                checkedListBoxColumns.SetItemChecked(i, oCsvColumns.Contains(checkedListBoxColumns.Items[i].ToString()));
            }
        }

        /// <summary>
        /// Collects checked column names in list order and writes them back through the settings
        /// property setter. The setter is what persists them, not the edit of the fetched object
        /// alone. It also caches them in m_CsvColumns for the helper call.
        /// </summary>
        private void SaveCsvColumnList()
        {
            List<string> oCsvColumns = new List<string>();
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                if (checkedListBoxColumns.GetItemChecked(i))
                {
                    oCsvColumns.Add(checkedListBoxColumns.Items[i].ToString());
                }
            }
            InternalSettings internalSettings = ConfigDataAccessor.InternalSettings;
            internalSettings.CsvColumns = oCsvColumns;
            m_CsvColumns = oCsvColumns;
            ConfigDataAccessor.InternalSettings = internalSettings;
        }

        /// <summary>
        /// Asks before overwriting an existing file; any answer other than Yes returns false so the
        /// page change is cancelled. It then dispatches on the action value.
        /// </summary>
        private bool StartExport()
        {
            if (File.Exists(buttonEditDestination.Text))
            {
                if (XtraMessageBox.Show(this, Resources.ExportWizard_OverwriteFile_Text, ProgramName.Fullname,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return false;
                }
            }
            if ((string)radioGroupAction.EditValue == "rde")
            {
                ExportRde();
            }
            else if (((string)radioGroupAction.EditValue) == "csv")
            {
                ExportCsv();
            }
            return true;
        }

        /// <summary>
        /// Saves the column selection first, so m_CsvColumns is set before ExportCsv is called.
        /// </summary>
        private bool ExportCsv()
        {
            SaveCsvColumnList();
            List<Guid> selectedIDs = null;
            // With no connections root there is nothing to export, and the method returns before
            // any file is written, leaving m_Summary as it was.
            if (rootConnections == null || rootConnections.Nodes == null)
            {
                return true;
            }
            // Only the children of the connections root are walked, so the root node itself never
            // contributes an id.
            foreach (TreeListNode tlnChild in rootConnections.Nodes)
            {
                selectedIDs = AddIdFromNode(tlnChild, selectedIDs);
            }
            if (selectedIDs == null)
            {
                selectedIDs = new List<Guid>();
            }
            // Without an Unlimited license, more than 15 selected items stops the export with a
            // warning. Example: 15 ids proceed, 16 are refused.
            if (ConfigDataAccessor.License.ProdLicType != ProductType.Unlimited && selectedIDs.Count > 15)
            {
                XtraMessageBox.Show(this, Resources.ExportLimitDetails,
                    "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            CsvExportHelper helper = new CsvExportHelper();
            try
            {
                helper.ExportCsv(buttonEditDestination.Text, selectedIDs, m_CsvColumns);
                m_Summary = Resources.ExportWizard_ExportCSVDone;
            }
            catch (Exception ex)
            {
                m_Summary = Resources.ExportWizard_ErrorExportCSV;
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Resources.ExportWizard_ErrorExportCSV, ex, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one data structure from checked logs, selected base items and chosen settings,
        /// then hands it to SettingsHelper together with the password choice and the destination
        /// path.
        /// </summary>
        private bool ExportRde()
        {
            // create empty data
            XmlDataStruct xmlData = new XmlDataStruct();

            // get logs
            if (logError.Checked)
            {
                // Each checked log type adds its full list, fetched with an empty id; a null
                // result adds nothing.
                List<LogItem> list = DataAccessor.LogsGet(LogTypes.Error, Guid.Empty);
                if (list != null)
                {
                    xmlData.Logs.AddRange(list);
                }
            }
            if (logChange.Checked)
            {
                List<LogItem> list = DataAccessor.LogsGet(LogTypes.Change, Guid.Empty);
                if (list != null)
                {
                    xmlData.Logs.AddRange(list);
                }
            }
            if (logSecurity.Checked)
            {
                List<LogItem> list = DataAccessor.LogsGet(LogTypes.Security, Guid.Empty);
                if (list != null)
                {
                    xmlData.Logs.AddRange(list);
                }
            }
            if (logHistory.Checked)
            {
                List<LogItem> list = DataAccessor.LogsGet(LogTypes.Connection, Guid.Empty);
                if (list != null)
                {
                    xmlData.Logs.AddRange(list);
                }
            }
            if (logLogbook.Checked)
            {
                List<LogItem> list = DataAccessor.LogsGet(LogTypes.Logbook, Guid.Empty);
                if (list != null)
                {
                    xmlData.Logs.AddRange(list);
                }
            }

            // get base items
            List<Guid> selectedIDs = null;
            // Each root is walked including itself, so a checked root whose Tag is an IBaseItem
            // adds its own id as well as those of its checked descendants.
            if (rootApplications != null)
            {
                selectedIDs = AddIdFromNode(rootApplications, selectedIDs);
            }
            if (rootCredentials != null)
            {
                selectedIDs = AddIdFromNode(rootCredentials, selectedIDs);
            }
            if (rootConnections != null)
            {
                selectedIDs = AddIdFromNode(rootConnections, selectedIDs);
            }
            if (rootFavorites != null)
            {
                selectedIDs = AddIdFromNode(rootFavorites, selectedIDs);
            }
            if (rootLayouts != null)
            {
                selectedIDs = AddIdFromNode(rootLayouts, selectedIDs);
            }
            if (rootViews != null)
            {
                selectedIDs = AddIdFromNode(rootViews, selectedIDs);
            }
            if (selectedIDs != null)
            {
                // Same 15-item limit as the CSV path, applied to the ids from all roots combined.
                if (ConfigDataAccessor.License.ProdLicType != ProductType.Unlimited && selectedIDs.Count > 15)
                {
                    XtraMessageBox.Show(this, Resources.ExportLimitDetails,
                        "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }


            if (selectedIDs != null &&
                selectedIDs.Count > 0)
            {
                // The fetched items are cloned, and the converted properties are assigned to the
                // clones rather than to the objects BaseItemGetByList returned.
                List<IBaseItem> oldItems = DataAccessor.BaseItemGetByList(selectedIDs);
                List<IBaseItem> newItems = new List<IBaseItem>();
                foreach (BaseItem oldItem in oldItems)
                {
                    newItems.Add((IBaseItem)oldItem.Clone());
                }
                // decrypt passwords from cache
                foreach (var item in newItems)
                {
                    item.PropertiesData = DataAccessor.ChangeCredentialPropertiesEncryptionFromCacheMode(DataAccessor.PropertiesItemGet(item), true);
                }
                
                xmlData.BaseItems.AddRange(ExportHelper.ConvertIBaseItemList(newItems));
            }

            // add settings
            List<PropertiesItemData> props = DataAccessor.GlobalSettingsBaseItem.PropertiesData;
            // Settings come from the global settings item. User-specific entries have a non-empty
            // UserId and environment entries an empty one; both filters drop the same two internal
            // property ids. Checking both nodes exports the union.
            if (settingsUserSpecific.Checked)
            {
                List<PropertiesItemData> user = props.FindAll(cp => 
                    !Guid.Empty.Equals(cp.UserId) &&
                    cp.PropertiesId != BaseIds.NodeRolePropertyIds.UserSettings_Internal &&
                    cp.PropertiesId != BaseIds.NodeRolePropertyIds.EnvironmentSettings_Environment);
                xmlData.Properties.AddRange(user);
            }
            if (settingsEnvironment.Checked)
            {
                List<PropertiesItemData> environment = props.FindAll(cp =>
                    Guid.Empty.Equals(cp.UserId) &&
                    cp.PropertiesId != BaseIds.NodeRolePropertyIds.UserSettings_Internal &&
                    cp.PropertiesId != BaseIds.NodeRolePropertyIds.EnvironmentSettings_Environment);
                xmlData.Properties.AddRange(environment);
            }

            SettingsData settings = new SettingsData();
            SettingsHelper.SaveDataToSettings(this, xmlData, settings, checkEditPassword.Checked, buttonEditPassword.Text, buttonEditDestination.Text);
            m_Summary = Resources.ExportWizard_ExportRDEDone;
            return true;
        }

        /// <summary>
        /// Depth-first walk that appends the ItemId of every checked, visible node whose Tag is an
        /// IBaseItem. Settings and log nodes carry no such Tag and never contribute. A null list is
        /// created on first use, so callers may start with null and must keep the returned list.
        /// </summary>
        private List<Guid> AddIdFromNode(TreeListNode node, List<Guid> ids)
        {
            if (ids == null)
            {
                ids = new List<Guid>();
            }

            // add ID?
            if (node.Checked &&
                node.Visible)
            {
                if (node.Tag is IBaseItem)
                {
                    ids.Add(((IBaseItem)node.Tag).ItemId);
                }
            }

            // check any child?
            if (node.Nodes != null &&
                node.Nodes.Count > 0)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    ids = AddIdFromNode(child, ids);
                }
            }

            return ids;
        }

        /// <summary>
        /// Builds the source tree: item roots from the main and layouts roots, followed by fixed
        /// settings and log branches. It records the root nodes the export methods read, and shows
        /// a wait cursor while it runs.
        /// </summary>
        void LoadSourceList()
        {
            // Cursor
            Cursor = Cursors.WaitCursor;

            // clear list
            if (treeList1.Nodes != null)
            {
                treeList1.Nodes.Clear();
            }

            // get data
            List<IBaseItem> oConnections = DataAccessor.GetRootItems(RootNodeType.MainRoot);
            // Layout roots are appended to the main root list so both appear as top-level nodes in
            // one tree.
            foreach (IBaseItem tag in DataAccessor.GetRootItems(RootNodeType.LayoutsRoot))
            {
                oConnections.Add(tag);
            }

            DataAccessor.CheckRootItemNames(ref oConnections);

            // create nodes
            TreeListBuilder oBuilder = new TreeListBuilder();
            if (oConnections != null && oConnections.Count > 0)
            {
                oBuilder.SetHeaderColors(treeList1);
                oBuilder.SetCheckBoxTreeProps(treeList1);

                // Sessions are skipped only while these nodes are built, and the builder flag is
                // reset right after.
                oBuilder.IgnoreSessions = true;
                oBuilder.CreateRootNodes(oConnections, treeList1, true);
                oBuilder.IgnoreSessions = false;

                if (treeList1.Nodes != null)
                {
                    // Top-level nodes are identified by their item id, not by position, so each
                    // root field points at the node for that root id.
                    foreach (TreeListNode tln in treeList1.Nodes)
                    {
                        if(((IBaseItem)tln.Tag).ItemId == ConnectionManager.ID_APPLICATIONS_ROOT)
                        {
                            rootApplications = tln;
                        }
                        if (((IBaseItem)tln.Tag).ItemId == ConnectionManager.ID_CONNECTIONS_ROOT)
                        {
                            rootConnections = tln;
                        }
                        if (((IBaseItem)tln.Tag).ItemId == ConnectionManager.ID_CREDENTIALS_ROOT)
                        {
                            rootCredentials = tln;
                        }
                        if (((IBaseItem)tln.Tag).ItemId == ConnectionManager.ID_FAVORITES_ROOT)
                        {
                            rootFavorites = tln;
                        }
                        if (((IBaseItem)tln.Tag).ItemId == ConnectionManager.ID_LAYOUTS_ROOT)
                        {
                            rootLayouts = tln;
                        }
                        if (((IBaseItem)tln.Tag).ItemId == ConnectionManager.ID_VIEWS_ROOT)
                        {
                            rootViews = tln;
                        }
                    }
                }
            }

            // settings
            rootPrefs = treeList1.Nodes.Add(new object[] { Resources.ExportWizard_Settings });
            rootPrefs.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.Settings);

            settingsUserSpecific = rootPrefs.Nodes.Add(new object[] { Resources.ExportWizard_Settings_User });
            settingsUserSpecific.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.Category_UserSettings);
            settingsEnvironment = rootPrefs.Nodes.Add(new object[] { Resources.ExportWizard_Settings_Environment });
            settingsEnvironment.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.Category_EnvironmentSettings);

            // logs
            rootLogs = treeList1.Nodes.Add(new object[] { Resources.ExportWizard_Logs });
            rootLogs.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.Logs);

            logError = rootLogs.Nodes.Add(new object[] { Resources.ExportWizard_LogError });
            logError.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.LogError);
            logChange = rootLogs.Nodes.Add(new object[] { Resources.ExportWizard_LogChange });
            logChange.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.LogChange);
            logSecurity = rootLogs.Nodes.Add(new object[] { Resources.ExportWizard_LogSecurity });
            logSecurity.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.LogSecurity);
            logLogbook = rootLogs.Nodes.Add(new object[] { Resources.ExportWizard_LogLogBook });
            logLogbook.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.LogBook);
            logHistory = rootLogs.Nodes.Add(new object[] { Resources.ExportWizard_LogConnectionHistory });
            logHistory.ImageIndex = oBuilder.GetImageIndex(BaseIds.ImageIds.LogHistory);

            // collapse all
            foreach (TreeListNode tln in treeList1.Nodes)
            {
                tln.CollapseAll();
            }

            // Cursor
            Cursor = Cursors.Default;
        }
    }
}
