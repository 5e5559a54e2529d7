/*
 * Runs a multi-page import dialog that brings items into the program's data store from one of four
 * sources: a settings file that may need a password (rde), a semicolon-separated CSV file,
 * computers picked from the directory (ad), or native .rdp files. The action picked on the first
 * page drives SelectedPageChanging, which reroutes Next and Back so each source visits only its
 * own option pages. Reaching the status page calls StartImport, which packs the chosen options
 * into an order object and starts one of four BackgroundWorkers. Their progress handlers write
 * rows into a DataTable bound to the status grid. Their completion handlers commit or roll back
 * the data transaction through SetLastPageButtons and unlock the final buttons.
 */
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs.BrowseAD;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CloudAdminUI.Helper;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CloudAdminUI.Dialogs
{
    public partial class ImportWizard : XtraForm
    {
        /// <summary>
        /// Set by GetCheckedRdeItems. It is true only when every node outside the Settings and Logs
        /// branches is checked. The RDE worker then takes every item in the file without consulting
        /// m_RdeCheckItems, which saves a list lookup per item.
        /// </summary>
        private bool m_CheckedAllRdeItems;
        /// <summary>
        /// Guards builder.SetCheckBoxTreeProps so the tree's check-box setup runs once.
        /// LoadSourceList can run again when the user goes back and picks another file.
        /// </summary>
        private bool m_TreeCustomizationDone;
        /// <summary>
        /// These flags are copies of the Checked state of the synthetic settings and log nodes.
        /// GetCheckedRdeItems takes them on the UI thread, so the RDE worker reads plain booleans
        /// instead of touching tree nodes.
        /// </summary>
        private bool CheckSettingsUserSpecific;
        private bool CheckSettingsEnvironment;
        private bool CheckLogError;
        private bool CheckLogChange;
        private bool CheckLogSecurity;
        private bool CheckLogLogbook;
        private bool CheckLogHistory;
        /// <summary>
        /// Synthetic nodes that LoadSourceList adds after the real item tree. They carry no Tag, so
        /// they never add ids. GetCheckedRdeItems skips their branches by caption and reads only
        /// their Checked flags. They stay null until LoadSourceList has run.
        /// </summary>
        private TreeListNode rootPrefs;
        private TreeListNode settingsUserSpecific;
        private TreeListNode settingsEnvironment;
        private TreeListNode rootLogs;
        private TreeListNode logError;
        private TreeListNode logChange;
        private TreeListNode logSecurity;
        private TreeListNode logLogbook;
        private TreeListNode logHistory;
        /// <summary>
        /// Bound to the status grid. The CSV, AD and RDP handlers append rows, and the RDE handler
        /// updates four fixed rows in place. Row arrays are written in the order status value,
        /// action text, details, so they must match the table's column order.
        /// </summary>
        private DataTable m_SyncDataTable;
        /// <summary>
        /// Ids of the checked tree items. The RDE worker also rewrites entries here when it gives
        /// an item a fresh id, so that later passes in the same run still recognise the item as
        /// selected.
        /// </summary>
        private List<Guid> m_RdeCheckItems = new List<Guid>();
        private ImportHelper importHelper = new ImportHelper();
        private TreeListBuilder builder = new TreeListBuilder();
        /// <summary>
        /// AD servers picked so far, keyed by display name. The list box holds the same strings,
        /// and removal uses the list box text to find the dictionary entry, so both collections
        /// must stay in step.
        /// </summary>
        private Dictionary<string, SecurityListViewItem> m_ADServerList = new Dictionary<string, SecurityListViewItem>();
        /// <summary>
        /// Never filled. It serves only as the source from which the constructor derives the status
        /// table's schema.
        /// </summary>
        private List<SyncProgress> m_SyncList = new List<SyncProgress>();

        public ImportWizard()
        {
            InitializeComponent();
            // LocalizeControls fills the seven RDP option combos through importHelper. It has to
            // run before LoadLastRdpSettings, which selects saved keys in those same combos.
            LocalizeControls();

            LoadDestinationTrees();
            LoadLastRdpSettings();
            // Calling the selection handler directly sets the RDP page's initial state: Remove
            // disabled and Next blocked while the file list is empty.
            listBoxRdpFiles_SelectedIndexChanged(null, null);

            radioGroupAction.EditValueChanged += RadioGroupAction_EditValueChanged;
            buttonEditSource.TextChanged += ButtonEditSource_TextChanged;
            buttonEditSource.ButtonClick += ButtonEditSource_ButtonClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
            wizardControl1.CancelClick += WizardControl1_CancelClick;

            backgroundWorkerImportRDE.DoWork += backgroundWorkerImportRDE_DoWork;
            backgroundWorkerImportRDE.ProgressChanged += backgroundWorkerImportRDE_ProgressChanged;
            backgroundWorkerImportRDE.RunWorkerCompleted += backgroundWorkerImportRDE_RunWorkerCompleted;

            backgroundWorkerImportCSV.DoWork += backgroundWorkerImportCSV_DoWork;
            backgroundWorkerImportCSV.ProgressChanged += backgroundWorkerImportCSV_ProgressChanged;
            backgroundWorkerImportCSV.RunWorkerCompleted += backgroundWorkerImportCSV_RunWorkerCompleted;

            backgroundWorkerAD.DoWork += backgroundWorkerAD_DoWork;
            backgroundWorkerAD.ProgressChanged += backgroundWorkerAD_ProgressChanged;
            backgroundWorkerAD.RunWorkerCompleted += backgroundWorkerAD_RunWorkerCompleted;

            backgroundWorkerRdp.DoWork += backgroundWorkerRdp_DoWork;
            backgroundWorkerRdp.ProgressChanged += backgroundWorkerRdp_ProgressChanged;
            backgroundWorkerRdp.RunWorkerCompleted += backgroundWorkerRdp_RunWorkerCompleted;

            // Derives the table schema from the empty SyncProgress list. The grid columns bind by
            // the field names CurrentStatus, Action and Details, so these names and the row array
            // order below have to agree.
            m_SyncDataTable = DataTableHelper.ToDataTable(m_SyncList);
            gridControlStatus.DataSource = m_SyncDataTable;
        }

        /// <summary>
        /// Asks whichever worker is running to stop. The RDE and RDP workers poll
        /// CancellationPending between items. The AD and CSV workers hand the worker object to
        /// their sync helpers. Cancelling does not roll anything back here; that is left to the
        /// completion handlers and SetLastPageButtons.
        /// </summary>
        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            if (backgroundWorkerAD.IsBusy)
            {
                backgroundWorkerAD.CancelAsync();
            }

            if (backgroundWorkerImportCSV.IsBusy)
            {
                backgroundWorkerImportCSV.CancelAsync();
            }

            if (backgroundWorkerImportRDE.IsBusy)
            {
                backgroundWorkerImportRDE.CancelAsync();
            }

            if (backgroundWorkerRdp.IsBusy)
            {
                backgroundWorkerRdp.CancelAsync();
            }
        }

        /// <summary>
        /// Runs after a page has become current. Returning to the source page re-checks whether the
        /// typed path exists, so Next reflects the current text. Entering the AD page refreshes the
        /// Remove button state. Entering the status page is what launches the import, so
        /// StartImport runs once per arrival on that page.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == wizardPageSource)
            {
                ButtonEditSource_TextChanged(null, null);
            }
            else if (e.Page == wizardPageAD)
            {
                listBoxADServer_SelectedIndexChanged(null, null);
            }
            else if (e.Page == wizardPageStatus)
            {
                StartImport();
            }
        }

        /// <summary>
        /// Overrides the wizard's default page order (welcome, select action, rdp, rdp options,
        /// source, AD, rde items, status, completion). The resulting paths are: rde goes select,
        /// source, rde items, status. csv goes select, source, status. ad goes select, AD, status.
        /// rdp goes select, rdp, rdp options, status. Any transition not matched below keeps the
        /// page the wizard chose, for example rdp to rdp options on Next, and rde items to status
        /// on Next.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            var selectedAction = (string)radioGroupAction.EditValue;

            // select action
            if (e.PrevPage == wizardPageSelectAction)
            {
                if (selectedAction == "ad")
                {
                    e.Page = wizardPageAD;
                }
                else if (selectedAction == "rdp")
                {
                    e.Page = wizardPageRdp;
                }
                else
                {
                    e.Page = wizardPageSource;
                }

                // The password only applies to rde files. Clearing it when another action is
                // picked keeps a value typed for an rde file from being carried into a later rde
                // attempt unseen.
                labelControlPassword.Enabled = selectedAction == "rde";
                textEditPassword.Enabled = selectedAction == "rde";
                if (selectedAction != "rde")
                {
                    textEditPassword.Text = string.Empty;
                }
            }
            else
            {
                // rdp options, pressed next
                if (e.PrevPage == wizardPageRdpOptions && e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    // Without this, Next on the RDP options page would land on the source page,
                    // which follows it in page order.
                    e.Page = wizardPageStatus;
                }

                // properties page, pressed back
                else if ((e.PrevPage == wizardPageAD || e.PrevPage == wizardPageSource) && e.Direction == DevExpress.XtraWizard.Direction.Backward)
                {
                    // Back from either properties page would otherwise reach RDP pages that
                    // precede them in page order.
                    e.Page = wizardPageSelectAction;
                }
                else if (e.PrevPage == wizardPageAD && e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    // The AD path needs no source file or item selection, so it jumps straight to
                    // the import.
                    e.Page = wizardPageStatus;
                }
                else if (e.PrevPage == wizardPageSource && e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    if (selectedAction == "rde")
                    {
                        // LoadSourceList opens the file and builds the item tree. If the file
                        // cannot be opened, for example because of a wrong or missing password,
                        // navigation is cancelled and the user stays on the source page with an
                        // error message.
                        if (LoadSourceList())
                        {
                            e.Page = wizardPageRdeSelectItems;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // A CSV import has no item selection, so the rde item page is skipped.
                        if (selectedAction == "csv")
                        {
                            e.Page = wizardPageStatus;
                        }
                    }
                }
                else
                {
                    // select items, pressed back -> select source
                    if (e.PrevPage == wizardPageRdeSelectItems && e.Direction == DevExpress.XtraWizard.Direction.Backward)
                    {
                        // Set explicitly because the page just before the item page in page order
                        // is the AD page.
                        e.Page = wizardPageSource;
                    }
                    // select items, pressed next -> status
                    else if (e.PrevPage == wizardPageRdeSelectItems && e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                        // Cleared first because GetCheckedRdeItems only appends. The wizard's
                        // default next page is status, and entering it starts the import with
                        // these ids.
                        m_RdeCheckItems.Clear();
                        GetCheckedRdeItems(ref m_RdeCheckItems, ref m_CheckedAllRdeItems, treeList1.Nodes);
                    }
                }
            }
        }

        #region Events and Functions - Page AD

        /// <summary>
        /// Opens the directory picker. Each selected entry is taken out of the dialog's list and
        /// added to both the dictionary and the list box under its display name. Picking a server
        /// already listed is a no-op. Errors while reading the directory end in an error message,
        /// and the wait cursor is reset in finally either way.
        /// </summary>
        private void simpleButtonAddFromList_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                using (var frm = new DialogAddComputers(SecurityObjectDisplayType.OnlyUsers))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        foreach (SecurityListViewItem item in frm.ListViewSelectedItems.Items)
                        {
                            frm.ListViewSelectedItems.Items.Remove(item);
                            if (!m_ADServerList.ContainsKey(item.DisplayName))
                            {
                                m_ADServerList.Add(item.DisplayName, item);
                            }

                            if (!listBoxADServer.Items.Contains(item.DisplayName))
                            {
                                listBoxADServer.Items.Add(item.DisplayName);
                            }
                        }
                        listBoxADServer.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.ImportFromAD_ErrorReadingAD, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The selection is copied to a list before the loop because removing list box items
        /// changes SelectedItems during enumeration. For each removed name, the stored item's
        /// Remove is called and the dictionary entry is dropped, keeping the dictionary and the
        /// list box in step.
        /// </summary>
        private void simpleButtonRemoveFromList_Click(object sender, EventArgs e)
        {
            if (listBoxADServer.SelectedItems.Count > 0)
            {
                foreach (object selectedItem in listBoxADServer.SelectedItems.Cast<object>().ToList())
                {
                    m_ADServerList[selectedItem.ToString()].Remove();
                    m_ADServerList.Remove(selectedItem.ToString());
                    listBoxADServer.Items.Remove(selectedItem.ToString());
                }
            }
        }

        private void listBoxADServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No Next rule is set here, so the AD page can be left with an empty server list.
            simpleButtonRemoveFromList.Enabled = listBoxADServer.SelectedItems.Count > 0;
        }

        #endregion

        #region Events and Functions - Page RDP

        /// <summary>
        /// Remove needs a selection, and Next needs at least one file. The add and remove handlers
        /// call this directly after each change, so Next is re-evaluated even when the selection
        /// itself does not change.
        /// </summary>
        private void listBoxRdpFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            simpleButtonRemoveRdpFile.Enabled = listBoxRdpFiles.SelectedItems.Count > 0;
            wizardPageRdp.AllowNext = listBoxRdpFiles.Items.Count > 0;
        }
        private void simpleButtonRemoveRdpFile_Click(object sender, EventArgs e)
        {
            // Snapshotting the selection first avoids changing SelectedItems while it is being
            // enumerated.
            var itemsToRemove = new List<string>();
            foreach (string selectedItem in listBoxRdpFiles.SelectedItems)
            {
                itemsToRemove.Add(selectedItem);
            }

            foreach (string item in itemsToRemove)
            {
                listBoxRdpFiles.Items.Remove(item);
            }

            listBoxRdpFiles_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// A multi-select file dialog. Paths already in the list are skipped, so the same file is
        /// never imported twice in one run. Button state is refreshed even if the dialog was
        /// cancelled.
        /// </summary>
        private void simpleButtonAddRdpFile_Click(object sender, EventArgs e)
        {
            using (XtraOpenFileDialog saveFileDialog = new XtraOpenFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Filter = Properties.Resources.ExportWizard_FileFilter_RDP;
                saveFileDialog.Multiselect = true;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string filename in saveFileDialog.FileNames)
                    {
                        if (!listBoxRdpFiles.Items.Contains(filename))
                        {
                            listBoxRdpFiles.Items.Add(filename);
                        }
                    }
                }
            }
            listBoxRdpFiles_SelectedIndexChanged(null, null);
        }

        #endregion

        #region Events and Functions - Select Source

        private void ButtonEditSource_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (XtraOpenFileDialog saveFileDialog = new XtraOpenFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                // The dialog opens in a folder under the user's application data folder.
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                saveFileDialog.InitialDirectory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Rocket Remote Desktop");
                // The filter follows the chosen action. Only csv and rde reach this page, so no
                // other filter is needed.
                if ((string)this.radioGroupAction.EditValue == "csv")
                {
                    saveFileDialog.Filter = Properties.Resources.ExportWizard_FileFilter_CSV;
                }
                else if ((string)this.radioGroupAction.EditValue == "rde")
                {
                    saveFileDialog.Filter = Properties.Resources.ExportWizard_FileFilter_RDE;
                }

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises TextChanged, which re-checks the file and enables
                    // Next.
                    buttonEditSource.Text = saveFileDialog.FileName;
                }
            }
        }

        private void ButtonEditSource_TextChanged(object sender, EventArgs e)
        {
            // Next is allowed only when the text names an existing file. A path typed by hand is
            // checked the same way on every keystroke.
            wizardPageSource.AllowNext = File.Exists(buttonEditSource.Text);
        }

        private void RadioGroupAction_EditValueChanged(object sender, EventArgs e)
        {
            string newValue = (string)radioGroupAction.EditValue;

            // Separate credential and application destinations apply only to rde imports. The
            // other actions use just the connections destination, or a destination on their own
            // page.
            if (newValue == "csv" || newValue == "ad" || newValue == "rdp")
            {
                labelDestCredentials.Visible = false;
                labelDestApplications.Visible = false;
                popupContainerEditApplications.Visible = false;
                popupContainerEditCredentials.Visible = false;
            }
            else if (newValue == "rde")
            {
                labelDestCredentials.Visible = true;
                labelDestApplications.Visible = true;
                popupContainerEditApplications.Visible = true;
                popupContainerEditCredentials.Visible = true;
            }

            // The sync/import choice and the overwrite box are hidden for rdp. The RDP worker does
            // not read them.
            radioGroupSyncIgnoreAction.Visible = newValue != "rdp";
            checkEditOverwrite.Visible = newValue != "rdp";
        }

        #endregion

        #region Functions

        private void LocalizeControls()
        {
            // Besides setting captions, this method sets up state that other code relies on, such
            // as image order, combo item order and the default field mapping.
            this.Text = Properties.Resources.ImportWizard_Title;
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.Import;

            // default window images
            this.svgImageCollectionStatus.ImageSize = new System.Drawing.Size(16, 16);
            // Grid status values index into this collection through the image combo items 0 to 4.
            // The order is 0 check, 1 error circle, 2 warning, 3 information, 4 warning again.
            // Changing it changes what every status value shows.
            this.svgImageCollectionStatus.Add(CloudAdminResources.SvgImages.check);
            this.svgImageCollectionStatus.Add(CloudAdminResources.SvgImages.ErrorCircle);
            this.svgImageCollectionStatus.Add(CloudAdminResources.SvgImages.warning);
            this.svgImageCollectionStatus.Add(CloudAdminResources.SvgImages.Information);
            this.svgImageCollectionStatus.Add(CloudAdminResources.SvgImages.warning);

            // wizard level 1
            this.labelCurrentAction.Text = Properties.Resources.ImportWizard_CurrentAction;
            this.labelControlPassword.Text = Properties.Resources.ImportWizard_Password;

            // wizard page select action
            this.wizardPageSelectAction.Text = Properties.Resources.ImportWizard_SelectType_Title;
            this.wizardPageSelectAction.DescriptionText = Properties.Resources.ImportWizard_SelectType_Description;

            // wizard page source
            this.wizardPageSource.Text = Properties.Resources.ImportWizard_SourceTitle;
            this.wizardPageSource.DescriptionText = Properties.Resources.ImportWizard_SourceDescription;

            // wizard page ad
            this.wizardPageAD.Text = Properties.Resources.ImportWizard_ADTitle;
            this.wizardPageAD.DescriptionText = Properties.Resources.ImportWizard_ADDescription;

            // wizard page rdp
            this.wizardPageRdp.Text = Properties.Resources.ImportWizard_RDPTitle;
            this.wizardPageRdp.DescriptionText = Properties.Resources.ImportWizard_RDPDescription;

            // wizard page rdp options
            this.wizardPageRdpOptions.Text = Properties.Resources.ImportWizard_RDPOptionsTitle;
            this.wizardPageRdpOptions.DescriptionText = Properties.Resources.ImportWizard_RDPOptionsDescription;

            // wizard page select rde items
            this.wizardPageRdeSelectItems.Text = Properties.Resources.ImportWizard_RdeSelectItems;
            this.wizardPageRdeSelectItems.DescriptionText = Properties.Resources.ImportWizard_RdeSelectItemsDescription;

            // wizard page status
            this.wizardPageStatus.Text = Properties.Resources.ImportWizard_StatusTitle;
            this.wizardPageStatus.DescriptionText = Properties.Resources.ImportWizard_StatusDescription;
            // The status column shows only the image, so it has no caption.
            this.gridColumnStatus.Caption = string.Empty;
            this.gridColumnAction.Caption = Properties.Resources.ImportWizard_StatusColumHeader_Type;
            this.gridColumnDetails.Caption = Properties.Resources.ImportWizard_StatusColumHeader_Count;

            // wizard page properties SOURCE
            this.labelSource.Text = Properties.Resources.ImportWizard_SourceFile;
            this.labelDestination.Text = Properties.Resources.ImportWizard_Destination;
            this.labelDestApplications.Text = Properties.Resources.ImportWizard_DestApplications;
            this.labelDestConnections.Text = Properties.Resources.ImportWizard_DestConnections;
            this.labelDestCredentials.Text = Properties.Resources.ImportWizard_DestCredentials;
            this.checkEditOverwrite.Text = Properties.Resources.ImportWizard_OverwriteExistingData;
            // Index 0 is the "import" item and index 1 is the "sync" item, as declared in the
            // designer.
            this.radioGroupSyncIgnoreAction.Properties.Items[0].Description = Properties.Resources.ImportWizard_ImportOnly;
            this.radioGroupSyncIgnoreAction.Properties.Items[1].Description = Properties.Resources.ImportWizard_SyncAndImport;

            // wizard page properties AD
            this.labelADRootConnections.Text = Properties.Resources.ImportWizard_DestConnections;
            this.labelADRootInfo.Text = Properties.Resources.ImportWizard_ADRootInfo;
            this.labelADFieldMapping.Text = Properties.Resources.ImportWizard_ADSyncMapping;
            this.comboBoxEditADFieldMapping.Properties.AccessibleName = Properties.Resources.ImportWizard_ADSyncMapping.Replace("&", string.Empty);
            // Items are added in the order that StartImport's SelectedIndex checks expect: 0
            // name/name, 1 name/FQDN, 2 FQDN/FQDN.
            this.comboBoxEditADFieldMapping.Properties.Items.Clear();
            this.comboBoxEditADFieldMapping.Properties.Items.Add(Properties.Resources.ImportWizard_ADSyncMapping_NameName);
            this.comboBoxEditADFieldMapping.Properties.Items.Add(Properties.Resources.ImportWizard_ADSyncMapping_NameFQDN);
            this.comboBoxEditADFieldMapping.Properties.Items.Add(Properties.Resources.ImportWizard_ADSyncMapping_FQDNFQDN);
            // Index 1 maps the display name to the connection name and the DNS host name to the
            // computer name.
            this.comboBoxEditADFieldMapping.SelectedIndex = 1;

            // wizard page SELECT ACTION
            this.radioGroupAction.Properties.Items[0].Description = Properties.Resources.ImportWizard_ImportRDE;
            this.radioGroupAction.Properties.Items[1].Description = Properties.Resources.ImportWizard_ImportCSV;
            this.radioGroupAction.Properties.Items[2].Description = Properties.Resources.ImportWizard_ImportAD;
            this.radioGroupAction.Properties.Items[3].Description = Properties.Resources.ImportWizard_ImportRDP;

            // wizard page authenticate
            this.simpleButtonAddFromList.Text = CloudAdminResources.Resources.ButtonAddWithDots;
            this.simpleButtonRemoveFromList.Text = CloudAdminResources.Resources.ButtonRemove;

            // wizard page add computer
            this.labelAddRemoveServer.Text = Properties.Resources.ImportWizard_AddRemoveServersToList;

            // wizard page rdp options
            this.labelRdpConnection.Text = Properties.Resources.ImportRdpOptionsConnection;
            this.labelRdpCredentials.Text = Properties.Resources.ImportRdpOptionsCredentials;
            this.labelRdpDisplay.Text = Properties.Resources.ImportRdpOptionsDisplay;
            this.labelRdpExperience.Text = Properties.Resources.ImportRdpOptionsExperience;
            this.labelRdpPrograms.Text = Properties.Resources.ImportRdpOptionsPrograms;
            this.labelRdpResources.Text = Properties.Resources.ImportRdpOptionsResources;
            this.labelRdpGateway.Text = Properties.Resources.ImportRdpOptionsGateway;
            this.checkEditSaveRdpSettings.Text = Properties.Resources.ImportRdpSaveSettings;

            // Fills the seven RDP option combos with their key/value items. LoadLastRdpSettings
            // and StartImport both depend on these items existing.
            importHelper.SetRdpImportComboBoxEdit(new List<ComboBoxEdit>() { comboBoxEditRdpConnection, comboBoxEditRdpCredentials, comboBoxEditRdpDisplay, comboBoxEditRdpExperience, comboBoxEditRdpGateway, comboBoxEditRdpPrograms, comboBoxEditRdpResources });
        }

        /// <summary>
        /// Recursive walk below the top level. Each checked node whose Tag is an IBaseItem adds its
        /// ItemId. Any unchecked node at any depth sets allItems to false. Children are visited
        /// whatever their parent's state, so a checked child under an unchecked folder is still
        /// collected. Example: a checked folder with children A checked and B unchecked yields the
        /// folder's id and A's id, and sets allItems to false.
        /// </summary>
        private void GetSubCheckedRdeItems(ref List<Guid> items, ref bool allItems, TreeListNodes nodes)
        {
            foreach (TreeListNode item in nodes)
            {
                if (item.Checked)
                {
                    if (item.Tag is IBaseItem iBaseItem)
                    {
                        items.Add(iBaseItem.ItemId);
                    }
                }
                else
                {
                    allItems = false;
                }

                if (item.Nodes != null && item.Nodes.Count > 0)
                {
                    GetSubCheckedRdeItems(ref items, ref allItems, item.Nodes);
                }
            }
        }

        /// <summary>
        /// Top-level walk. allItems starts true and only the recursive walks can clear it. The
        /// Settings and Logs branches are skipped by their captions, so unchecking a log or
        /// settings node never clears allItems. The synthetic nodes' states are copied afterwards;
        /// those node fields are set only by LoadSourceList.
        /// </summary>
        private void GetCheckedRdeItems(ref List<Guid> items, ref bool allItems, TreeListNodes nodes)
        {
            allItems = true;

            foreach (TreeListNode item in nodes)
            {
                if (!item.GetValue("Text").ToString().Equals(Properties.Resources.ExportWizard_Logs) && !item.GetValue("Text").ToString().Equals(Properties.Resources.ExportWizard_Settings))
                {
                    if (item.Checked)
                    {
                        if (item.Tag is IBaseItem iBaseItem2)
                        {
                            items.Add(iBaseItem2.ItemId);
                        }
                    }
                    else
                    {
                        allItems = false;
                    }

                    if (item.Nodes != null && item.Nodes.Count > 0)
                    {
                        GetSubCheckedRdeItems(ref items, ref allItems, item.Nodes);
                    }
                }
            }

            CheckSettingsUserSpecific = settingsUserSpecific.Checked;
            CheckSettingsEnvironment = settingsEnvironment.Checked;
            CheckLogError = logError.Checked;
            CheckLogChange = logChange.Checked;
            CheckLogSecurity = logSecurity.Checked;
            CheckLogLogbook = logLogbook.Checked;
            CheckLogHistory = logHistory.Checked;
        }

        private bool LoadSourceList()
        {
            // Only rde files have an item tree, so the other actions continue without loading
            // anything.
            if ((string)radioGroupAction.EditValue != "rde")
            {
                return true;
            }

            Cursor = Cursors.WaitCursor;
            if (treeList1.Nodes != null)
            {
                // Clearing the tree keeps a second visit, for example after going back and picking
                // another file, from piling nodes onto the first file's tree.
                treeList1.Nodes.Clear();
            }

            // A failing constructor, such as one given a wrong password, is swallowed so that fd
            // stays null. That case is then reported together with a file that opens but does not
            // initialise.
            FileDataAccessor fd = null;
            try
            {
                if (string.IsNullOrEmpty(textEditPassword.Text))
                {
                    fd = new FileDataAccessor(buttonEditSource.Text);
                }
                else
                {
                    fd = new FileDataAccessor(buttonEditSource.Text, textEditPassword.Text);
                }
            }
            catch (Exception)
            {
                // ignored.. wrong password
            }

            // Both failure cases show the wrong-password message, restore the cursor and return
            // false, which cancels the page change.
            if (fd == null || !fd.InitializedSuccessfully)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.ImportWrongPasswordTitle, Properties.Resources.ImportWrongPassword);
                Cursor = Cursors.Default;
                return false;
            }

            fd.DoNotSaveFile = true;
            // The check-box styling is applied once; the flag is set unconditionally right after.
            if (!m_TreeCustomizationDone)
            {
                builder.SetCheckBoxTreeProps(treeList1);
            }

            m_TreeCustomizationDone = true;
            // The builder is pointed at the file's accessor, so the nodes it creates come from the
            // file rather than from the current store.
            builder.CustomDataAccessor = fd;

            List<IBaseItem> items = fd.BaseItemGetAll(DataAccessor.UserId);
            // CheckNoParentItem and CheckRootItems split the file's items into orphans and roots
            // before CheckRootItemNames may rewrite the list by reference. The root nodes are
            // built only when the file has any items at all.
            List<IBaseItem> notValidItems = importHelper.CheckNoParentItem(items);
            List<IBaseItem> rootItems = importHelper.CheckRootItems(items);
            DataAccessor.CheckRootItemNames(ref items);
            if (items != null && items.Count > 0)
            {
                builder.CreateRootNodes(rootItems, treeList1, false);
            }

            // Orphans are hung under the root node of their type, which is found by the fixed root
            // id. Items of a type outside the six pairs leave node null. They get no tree entry,
            // so they can only be imported when every item is checked.
            if (notValidItems != null && notValidItems.Count > 0)
            {
                foreach (IBaseItem item in notValidItems)
                {
                    TreeListNode node = null;
                    if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Connection || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                    {
                        node = importHelper.GetNodeWithId(treeList1.Nodes, ConnectionManager.ID_CONNECTIONS_ROOT);
                    }
                    else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Application || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderApplications)
                    {
                        node = importHelper.GetNodeWithId(treeList1.Nodes, ConnectionManager.ID_APPLICATIONS_ROOT);
                    }
                    else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Credential || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials)
                    {
                        node = importHelper.GetNodeWithId(treeList1.Nodes, ConnectionManager.ID_CREDENTIALS_ROOT);
                    }
                    else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FavoritesLink || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderLink)
                    {
                        node = importHelper.GetNodeWithId(treeList1.Nodes, ConnectionManager.ID_FAVORITES_ROOT);
                    }
                    else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Layout || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderLayouts)
                    {
                        node = importHelper.GetNodeWithId(treeList1.Nodes, ConnectionManager.ID_LAYOUTS_ROOT);
                    }
                    else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.View || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderViews)
                    {
                        node = importHelper.GetNodeWithId(treeList1.Nodes, ConnectionManager.ID_VIEWS_ROOT);
                    }

                    if (node != null)
                    {
                        builder.AddNodeFromBaseItem(node.Nodes, item);
                    }
                }
            }

            // Collapse happens before the synthetic Settings and Logs branches are added, so those
            // branches appear in their default expansion state.
            treeList1.CollapseAll();

            // Captions matter here. GetCheckedRdeItems recognises these two branches by comparing
            // their Text with the same resource strings.
            rootPrefs = treeList1.Nodes.Add(new object[] { Properties.Resources.ExportWizard_Settings });
            rootPrefs.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.Settings);
            settingsUserSpecific = rootPrefs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_Settings_User });
            settingsUserSpecific.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.Category_UserSettings);
            settingsEnvironment = rootPrefs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_Settings_Environment });
            settingsEnvironment.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.Category_EnvironmentSettings);

            rootLogs = treeList1.Nodes.Add(new object[] { Properties.Resources.ExportWizard_Logs });
            rootLogs.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.Logs);
            logError = rootLogs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_LogError });
            logError.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.LogError);
            logChange = rootLogs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_LogChange });
            logChange.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.LogChange);
            logSecurity = rootLogs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_LogSecurity });
            logSecurity.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.LogSecurity);
            logLogbook = rootLogs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_LogLogBook });
            logLogbook.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.LogBook);
            logHistory = rootLogs.Nodes.Add(new object[] { Properties.Resources.ExportWizard_LogConnectionHistory });
            logHistory.ImageIndex = builder.GetImageIndex(CloudAdminAPI.BaseIds.ImageIds.LogHistory);

            // Everything starts selected, settings and logs included. With recursive checking
            // enabled in the designer, checking a root also checks its children.
            foreach (TreeListNode node in treeList1.Nodes)
            {
                node.CheckAll();
            }

            Cursor = Cursors.Default;

            return true;
        }

        private void LoadLastRdpSettings()
        {
            // Restores the options saved by the previous RDP import. The RDP worker stores either
            // the chosen options or a fresh default object, depending on the save check box.
            ImportOptionsRdp rdp = ConfigDataAccessor.InternalSettings.ImportOptionsRdp;
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpConnection, (int)rdp.Connection);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpCredentials, (int)rdp.Credentials);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpDisplay, (int)rdp.Display);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpExperience, (int)rdp.Experience);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpGateway, (int)rdp.Gateway);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpPrograms, (int)rdp.Programs);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditRdpResources, (int)rdp.Resources);
        }

        private void LoadDestinationTrees()
        {
            // Each helper fills one destination picker with folders of a single type. The
            // connections folder tree is loaded three times: for the file import, for AD and for
            // RDP.
            PopupEditTreeListHelper popupEditCredentials = new PopupEditTreeListHelper(popupContainerEditCredentials);
            popupEditCredentials.LoadOnlyFolders(CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials, true);

            PopupEditTreeListHelper popupEditConnection = new PopupEditTreeListHelper(popupContainerEditConnections);
            popupEditConnection.LoadOnlyFolders(CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, true);

            PopupEditTreeListHelper popupEditApplications = new PopupEditTreeListHelper(popupContainerEditApplications);
            popupEditApplications.LoadOnlyFolders(CloudAdminAPI.BaseIds.NodeTypeIds.FolderApplications, true);

            PopupEditTreeListHelper popupEditConnectionAD = new PopupEditTreeListHelper(popupContainerEditADRootConnection);
            popupEditConnectionAD.LoadOnlyFolders(CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, true);

            PopupEditTreeListHelper popupEditConnectionRDP = new PopupEditTreeListHelper(popupContainerEditRDPRootConnection);
            popupEditConnectionRDP.LoadOnlyFolders(CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, true);

            // Pre-selects a destination that matches the node selected on the desktop, so an
            // import lands next to what the user was looking at.
            IBaseItem item = DataAccessor.BaseItemGet(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.SelectedNodeId);

            if (item != null)
            {
                // The walk climbs at most two levels. A session is replaced by its parent, and a
                // connection, credential or application is then replaced by its folder. Example: a
                // session under a connection climbs to the connection, then to the connection's
                // folder.
                if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Session)
                {
                    item = DataAccessor.BaseItemGet(item.ParentItemId);
                }

                if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Connection || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Credential || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Application)
                {
                    item = DataAccessor.BaseItemGet(item.ParentItemId);
                }

                // A connections folder pre-selects all three connection pickers. Each branch
                // returns. A node of any other type changes no picker.
                if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    popupEditConnection.SetFocusedNode(item.ItemId);
                    popupEditConnectionAD.SetFocusedNode(item.ItemId);
                    popupEditConnectionRDP.SetFocusedNode(item.ItemId);
                    return;
                }
                else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderApplications)
                {
                    popupEditApplications.SetFocusedNode(item.ItemId);
                    return;
                }
                else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials)
                {
                    popupEditCredentials.SetFocusedNode(item.ItemId);
                    return;
                }
            }
        }

        /// <summary>
        /// Ends the transaction opened by a worker: commit on success, roll back on failure. Next
        /// is enabled in both cases so the completion page can be reached. Back is enabled only
        /// after a failure, so the user can change options and try again.
        /// </summary>
        private void SetLastPageButtons(bool success)
        {
            if (success)
            {
                DataAccessor.EndTransaction(true);
                wizardPageStatus.AllowNext = true;
                wizardPageStatus.AllowBack = false;
            }
            else
            {
                DataAccessor.EndTransaction(false);
                wizardPageStatus.AllowNext = true;
                wizardPageStatus.AllowBack = true;
            }
        }

        private void radioGroupSyncIgnoreAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Overwrite only matters when syncing. Switching to import-only also unchecks it, so
            // the order's Overwrite is false in that mode.
            if ((string)radioGroupSyncIgnoreAction.EditValue == "sync")
            {
                checkEditOverwrite.Enabled = true;
            }
            else
            {
                checkEditOverwrite.Enabled = false;
                checkEditOverwrite.Checked = false;
            }
        }



        private void StartImport()
        {
            // Both buttons stay disabled while a worker runs. SetLastPageButtons re-enables them.
            wizardPageStatus.AllowNext = false;
            wizardPageStatus.AllowBack = false;
            var selectedAction = (string)radioGroupAction.EditValue;

            if (selectedAction == "rde")
            {
                // The RDE worker updates four fixed rows by ImportStatus.m_Row: 0 reading file, 1
                // base items, 2 logs, 3 settings. The starting value 4 shows the last image added
                // in LocalizeControls until each phase reports.
                m_SyncDataTable.Rows.Clear();
                m_SyncDataTable.Rows.Add(new object[] { 4, Properties.Resources.ImportWizard_ListView_ReadingFile, string.Empty });
                m_SyncDataTable.Rows.Add(new object[] { 4, Properties.Resources.ImportWizard_ListView_BaseItems, string.Empty });
                m_SyncDataTable.Rows.Add(new object[] { 4, Properties.Resources.ImportWizard_ListView_Logs, string.Empty });
                m_SyncDataTable.Rows.Add(new object[] { 4, Properties.Resources.ImportWizard_ListView_Settings, string.Empty });

                // The UI culture is passed along so the worker thread reads resource strings in
                // the same language as the dialog.
                ImportOrderRDE order = new ImportOrderRDE
                {
                    Owner = this,
                    Filename = buttonEditSource.Text,
                    CI = Thread.CurrentThread.CurrentUICulture
                };

                // A picker with no selection falls back to the fixed root of that type. The same
                // rule applies to connections and credentials below.
                if (popupContainerEditApplications.EditValue == null)
                {
                    order.RootApplicationsId = ConnectionManager.ID_APPLICATIONS_ROOT;
                }
                else
                {
                    order.RootApplicationsId = ((IBaseItem)popupContainerEditApplications.EditValue).ItemId;
                }

                if (popupContainerEditConnections.EditValue == null)
                {
                    order.RootConnectionsId = ConnectionManager.ID_CONNECTIONS_ROOT;
                }
                else
                {
                    order.RootConnectionsId = ((IBaseItem)popupContainerEditConnections.EditValue).ItemId;
                }

                if (popupContainerEditCredentials.EditValue == null)
                {
                    order.RootCredentialsId = ConnectionManager.ID_CREDENTIALS_ROOT;
                }
                else
                {
                    order.RootCredentialsId = ((IBaseItem)popupContainerEditCredentials.EditValue).ItemId;
                }

                // Favorites, layouts and views have no destination picker, so their fixed roots
                // are always used.
                order.RootFavoritesId = ConnectionManager.ID_FAVORITES_ROOT;
                order.RootLayoutsId = ConnectionManager.ID_LAYOUTS_ROOT;
                order.RootViewsId = ConnectionManager.ID_VIEWS_ROOT;
                order.Overwrite = checkEditOverwrite.Checked;
                // "import" means orphaned or already-existing items get new ids and are added as
                // copies. "sync" means existing items keep their ids and are overwritten only when
                // Overwrite is set.
                order.ImportOnly = (string)radioGroupSyncIgnoreAction.EditValue == "import";
                order.Password = textEditPassword.Text;
                backgroundWorkerImportRDE.RunWorkerAsync(order);
            }
            else if (selectedAction == "csv")
            {
                // The row-adding handlers leave Details empty, so its header is cleared too.
                gridColumnDetails.Caption = string.Empty;
                m_SyncDataTable.Rows.Clear();
                backgroundWorkerImportCSV.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
            }
            else if (selectedAction == "ad")
            {
                gridColumnDetails.Caption = string.Empty;
                m_SyncDataTable.Rows.Clear();

                // The connections root is the default and is replaced by the picker's folder when
                // one is selected.
                ImportOrderAD orderAD = new ImportOrderAD
                {
                    CI = Thread.CurrentThread.CurrentUICulture,
                    RootConnectionsId = ConnectionManager.ID_CONNECTIONS_ROOT
                };

                if (popupContainerEditADRootConnection.EditValue != null)
                {
                    orderAD.RootConnectionsId = ((IBaseItem)popupContainerEditADRootConnection.EditValue).ItemId;
                }

                // get protocol for new connections
                string propXml = DataAccessor.PropertiesGet(DataAccessor.BaseItemGet(orderAD.RootConnectionsId), CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, CloudAdminAPI.BaseIds.NodeRolePropertyIds.FolderConnection);
                // When no folder properties can be deserialised, a default object is used, so
                // Protocol still has a value. New connections inherit the destination folder's
                // protocol.
                FolderConnectionProperties folderProps = (FolderConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(FolderConnectionProperties), propXml) ?? new FolderConnectionProperties();

                List<SyncParameter> items = new List<SyncParameter>();
                // The field mapping decides which directory values become the connection name and
                // the computer name. Example with index 1: DisplayName becomes Name and
                // DnsHostName becomes ComputerName. An index outside 0 to 2 leaves both fields
                // unset.
                foreach (SecurityListViewItem item in m_ADServerList.Values)
                {
                    SyncParameter sItem = new SyncParameter();

                    // 0 = name
                    if (comboBoxEditADFieldMapping.SelectedIndex == 0)
                    {
                        sItem.Name = item.DisplayName;
                        sItem.ComputerName = item.DisplayName;
                    }
                    // 1 = name-fqdn
                    else if (comboBoxEditADFieldMapping.SelectedIndex == 1)
                    {
                        sItem.Name = item.DisplayName;
                        sItem.ComputerName = item.DnsHostName;
                    }
                    // 2 = fqdn-fqdn
                    else if (comboBoxEditADFieldMapping.SelectedIndex == 2)
                    {
                        sItem.Name = item.DnsHostName;
                        sItem.ComputerName = item.DnsHostName;
                    }

                    sItem.Description = item.Description;
                    // The SID becomes the external identifier, which links each created connection
                    // to its directory object.
                    sItem.ExternalIdentifier = item.Sid;
                    sItem.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Connection;
                    sItem.Protocol = folderProps.Protocol;
                    items.Add(sItem);
                }

                orderAD.Items = items;
                backgroundWorkerAD.RunWorkerAsync(orderAD);
            }
            else if (selectedAction == "rdp")
            {
                gridColumnDetails.Caption = string.Empty;
                m_SyncDataTable.Rows.Clear();

                // Each combo's selected KeyValueIntString key is cast to the usage type. Every
                // combo needs a selection here; LoadLastRdpSettings sets one at construction.
                ImportOptionsRdp importProps = new ImportOptionsRdp();
                importProps.Connection = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpConnection.SelectedItem).Key;
                importProps.Credentials = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpCredentials.SelectedItem).Key;
                importProps.Display = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpDisplay.SelectedItem).Key;
                importProps.Experience = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpExperience.SelectedItem).Key;
                importProps.Programs = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpPrograms.SelectedItem).Key;
                importProps.Resources = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpResources.SelectedItem).Key;
                importProps.Gateway = (CloudAdminAPI.DataObjects.PropertiesUsageTypes)((KeyValueIntString)comboBoxEditRdpGateway.SelectedItem).Key;

                ImportOptionsRdpFull fullDataObject = new ImportOptionsRdpFull();
                // The culture travels with the options. This worker does not apply it to its
                // thread.
                fullDataObject.Culture = Thread.CurrentThread.CurrentUICulture;
                fullDataObject.ImportOptionsRdp = importProps;
                backgroundWorkerRdp.RunWorkerAsync(fullDataObject);
            }
        }

        private void backgroundWorkerRdp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork sets a bool on every return path, false on cancellation and true after the
            // last file. That decides between commit and rollback.
            SetLastPageButtons((bool)e.Result);
        }

        private void backgroundWorkerRdp_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // One row per processed file. The grid shows the status image and the file path. The
            // Details column is left empty even though DoWork fills progress.Details.
            if (e.UserState is SyncProgress)
            {
                SyncProgress p = (SyncProgress)e.UserState;
                m_SyncDataTable.Rows.Add(new object[] { (int)p.CurrentStatus, p.Action, string.Empty });
            }
        }

        private void backgroundWorkerRdp_DoWork(object sender, DoWorkEventArgs e)
        {
            ImportOptionsRdp commonRdpImportOptions = new ImportOptionsRdp();
            if (e.Argument is ImportOptionsRdpFull)
            {
                commonRdpImportOptions = ((ImportOptionsRdpFull)e.Argument).ImportOptionsRdp;
            }

            // Saving happens before any file is read. With the check box on, the chosen options
            // are stored for LoadLastRdpSettings next time. With it off, the stored options are
            // reset to a new default object.
            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            if (checkEditSaveRdpSettings.Checked)
            {
                settings.ImportOptionsRdp = commonRdpImportOptions;
            }
            else
            {
                settings.ImportOptionsRdp = new ImportOptionsRdp();
            }
            ConfigDataAccessor.InternalSettings = settings;

            // The transaction stays open after this method returns. The completion handler ends it
            // through SetLastPageButtons.
            DataAccessor.StartTransaction();
            foreach (string item in listBoxRdpFiles.Items)
            {
                // Cancellation is checked before each file. Files already written are rolled back
                // because the result is false.
                if (backgroundWorkerRdp.CancellationPending)
                {
                    e.Result = false;
                    return;
                }

                string filename = string.Empty;
                // The destination is re-read for each file but gives the same folder each time:
                // the picked folder, or the connections root.
                Guid root = ConnectionManager.ID_CONNECTIONS_ROOT;
                if (popupContainerEditRDPRootConnection.EditValue != null)
                {
                    root = ((IBaseItem)popupContainerEditRDPRootConnection.EditValue).ItemId;
                }

                // The file-level outcome sets the status. A false return is an error. A true
                // return with filename still empty is a plain success, and a true return with
                // filename set is shown as an update.
                bool rc = PlugInAccessor.ReadConnectionFromNativeFile(item, "rdp", root, ref filename, commonRdpImportOptions);
                SyncProgress progress = new SyncProgress();
                if (rc)
                {
                    if (string.IsNullOrEmpty(filename))
                    {
                        progress.CurrentStatus = SyncProgress.Progress.SUCCESS;
                    }
                    else
                    {
                        progress.CurrentStatus = SyncProgress.Progress.UPDATE;
                    }
                }
                else
                {
                    progress.CurrentStatus = SyncProgress.Progress.ERROR;
                }

                progress.Action = item;
                progress.Details = filename;
                backgroundWorkerRdp.ReportProgress(1, progress);
            }

            e.Result = true;
        }

        private void backgroundWorkerAD_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The sync helper's result is cast to bool to commit or roll back the transaction this
            // worker opened.
            SetLastPageButtons((bool)e.Result);
        }

        private void backgroundWorkerAD_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same row layout as the other appending handlers: status value and action text, with
            // Details empty.
            if (e.UserState is SyncProgress)
            {
                SyncProgress p = (SyncProgress)e.UserState;
                m_SyncDataTable.Rows.Add(new object[] { (int)p.CurrentStatus, p.Action, string.Empty });
            }
        }

        /// <summary>
        /// Applies the dialog's culture to this thread, then syncs the prepared server list under
        /// the destination folder. The options never delete existing connections, do not sync
        /// external ids, and only import. The transaction is opened here and closed in the
        /// completion handler.
        /// </summary>
        private void backgroundWorkerAD_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is ImportOrderAD)
            {
                ImportOrderAD order = (ImportOrderAD)e.Argument;
                Thread.CurrentThread.CurrentUICulture = order.CI;
                SyncOptions so = new SyncOptions
                {
                    DeleteOption = SyncOptions.SyncDeleteOptions.None,
                    SyncExternalId = false,
                    ImportOnly = true,
                    MessageImport = true
                };

                DataAccessor.StartTransaction();

                Dictionary<Guid, string> operations = null;
                e.Result = ConnectionSyncHelper.SyncSubObjects(this, DataAccessor.BaseItemGet(order.RootConnectionsId), order.Items, so, SyncColumns.GetADSyncColumns(), backgroundWorkerAD, ref operations, true);
            }
        }

        private void backgroundWorkerImportCSV_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On cancellation the transaction is rolled back and the buttons are left untouched.
            if (e.Cancelled)
            {
                DataAccessor.EndTransaction(false);
            }
            else
            {
                // Otherwise the result decides commit or rollback, and a finished message follows.
                SetLastPageButtons((bool)e.Result);
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Information, Properties.Resources.Import_Finished, Properties.Resources.Import_Successful);
            }
        }

        private void backgroundWorkerImportCSV_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is SyncProgress)
            {
                SyncProgress p = (SyncProgress)e.UserState;

                // Same row layout as the other appending handlers: status value and action text,
                // with Details empty.
                m_SyncDataTable.Rows.Add(new object[] { (int)p.CurrentStatus, p.Action, string.Empty });
            }
        }

        /// <summary>
        /// Reads the source file as semicolon-separated values, import only, with no deletions. New
        /// connections go under the picked connections folder, or the connections root when none is
        /// picked.
        /// </summary>
        private void backgroundWorkerImportCSV_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is CultureInfo)
            {
                Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;
            }

            PlugInSync.DataObjects.CsvProperties syncProps = new PlugInSync.DataObjects.CsvProperties();
            syncProps.DeleteOption = SyncOptions.SyncDeleteOptions.None;
            syncProps.Delimiter = char.Parse(";");
            syncProps.SourceFile = buttonEditSource.Text;
            syncProps.ImportOnly = true;
            syncProps.MessageImport = true;

            PlugInSync.Helper.SyncHelper sh = new PlugInSync.Helper.SyncHelper();
            Guid rootId = ConnectionManager.ID_CONNECTIONS_ROOT;
            if (popupContainerEditConnections.EditValue != null)
            {
                rootId = ((IBaseItem)popupContainerEditConnections.EditValue).ItemId;
            }
            e.Result = sh.SyncCsv(this, rootId, syncProps, backgroundWorkerImportCSV, true, null, false);
        }

        private void backgroundWorkerImportRDE_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation shows a warning and rolls back. SetLastPageButtons(false) then
            // re-enables the buttons with Back allowed.
            if (e.Cancelled)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Warning, Properties.Resources.Import_Cancelled_Title, Properties.Resources.Import_Cancelled_Details);
                DataAccessor.EndTransaction(false);
                SetLastPageButtons(false);
                return;
            }

            // An exception the worker caught arrives here as its Result. An error naming the file
            // is shown and the import is rolled back.
            if (e.Result is Exception)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.Import_Error, string.Format(Properties.Resources.Import_LoadError, buttonEditSource.Text), (Exception)e.Result);
                DataAccessor.EndTransaction(false);
                SetLastPageButtons(false);
                return;
            }

            // Otherwise the run counts as successful: the buttons are set for success and the
            // desktop trees are reloaded so the imported items appear.
            SetLastPageButtons(true);
            CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
        }

        private void backgroundWorkerImportRDE_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Updates the fixed row named by m_Row in place: the image value goes to CurrentStatus
            // and the running count goes to Details. The percentage passed to ReportProgress is
            // not used.
            ImportStatus status = (ImportStatus)e.UserState;
            m_SyncDataTable.Rows[status.m_Row]["CurrentStatus"] = status.m_ImageIndex;
            m_SyncDataTable.Rows[status.m_Row]["Details"] = status.m_Count;
        }

        /// <summary>
        /// Runs the RDE import in phases, each reflected on its own status row: read and upgrade
        /// the file, re-parent selected items whose parent will not exist, give fresh ids where
        /// needed, write base items with properties, usages and roles, then logs, then settings.
        /// Cancellation is polled between items. Any exception is returned as the Result for the
        /// completion handler.
        /// </summary>
        private void backgroundWorkerImportRDE_DoWork(object sender, DoWorkEventArgs e)
        {
            ImportOrderRDE order = (ImportOrderRDE)e.Argument;
            Thread.CurrentThread.CurrentUICulture = order.CI;
            try
            {
                ImportStatus status;
                status = new ImportStatus(0, 0, 1);
                // Row 0, reading the file, is reported before loading starts.
                backgroundWorkerImportRDE.ReportProgress(0, status);

                XmlDataStruct data = null;
                int dataVersion = 0;
                // Files without a password use the plain loader. Otherwise the password given on
                // the source page is passed on.
                if (string.IsNullOrEmpty(order.Password))
                {
                    data = SettingsHelper.LoadDataFromSettingsFile(order.Owner, order.Filename, out dataVersion);
                }
                else
                {
                    data = SettingsHelper.LoadDataFromSettingsFile(order.Owner, order.Filename, order.Password, false, out dataVersion);
                }

                // An unreadable file marks row 0 with the error image and stops before any
                // transaction is opened.
                if (data == null)
                {
                    status.m_ImageIndex = 1;
                    status.Text = Properties.Resources.ImportRde_WrongVersionNoUpdate;
                    backgroundWorkerImportRDE.ReportProgress(0, status);
                    e.Result = null;
                    return;
                }

                // Files of an older version are upgraded in memory before import. Any other
                // version result marks an error and stops before anything is written.
                FileDataAccessor fd = new FileDataAccessor(order.Filename, true);
                VersionCheck vCheck = fd.CheckVersion(dataVersion, 0);
                if (vCheck == VersionCheck.VersionMustBeUpgraded)
                {
                    fd.SetXmlDataForUpgrade(ref data);
                    fd.UpgradeFile(dataVersion);
                }
                else if (vCheck != VersionCheck.VersionValid)
                {
                    status.m_ImageIndex = 1;
                    backgroundWorkerImportRDE.ReportProgress(100, status);
                    return;
                }

                // Row 0 switches to the check image with a count of 1.
                status.m_ImageIndex = 0;
                status.m_Count = 1;
                backgroundWorkerImportRDE.ReportProgress(10, status);

                if (backgroundWorkerImportRDE.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // First pass: ids of items whose parent was replaced. The second pass uses this
                // list to decide which ids must change.
                List<Guid> rootUpdatedItems = new List<Guid>();

                // Change Import Root Ids of import file
                foreach (IBaseItem item in data.BaseItems)
                {
                    if (backgroundWorkerImportRDE.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Only selected items are touched. Unselected items keep their original
                    // parent.
                    if (m_CheckedAllRdeItems || m_RdeCheckItems.Contains(item.ItemId))
                    {
                        bool needToUpdateRoot = false;
                        // In import-only mode, a selected item is re-parented when it will not be
                        // imported under its own parent. That is when its parent is a root item,
                        // when it has no parent, when the parent is absent from the file, or when
                        // the parent is not selected. Example: a checked connection whose folder
                        // is unchecked moves to the chosen connections destination.
                        if (order.ImportOnly)
                        {
                            if (ConnectionManager.RootItems.Contains(item.ParentItemId))
                            {
                                needToUpdateRoot = true;
                            }
                            else
                            {
                                var parentId = item.ParentItemId;
                                if (parentId.Equals(Guid.Empty))
                                {
                                    needToUpdateRoot = true;
                                }
                                else
                                {
                                    if (data.BaseItems.Find(cp => cp.ItemId == item.ParentItemId) == null)
                                    {
                                        needToUpdateRoot = true;
                                    }
                                    else
                                    {
                                        if (!m_RdeCheckItems.Contains(item.ParentItemId))
                                        {
                                            needToUpdateRoot = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In sync mode, items already in the store keep their parent. A new
                            // item whose parent is also in the file and selected is skipped here,
                            // since the parent arrives with it. Otherwise the item is re-parented
                            // only when its parent is missing from the store.
                            IBaseItem existingItem = DataAccessor.BaseItemGet(item.ItemId);
                            if (existingItem == null)
                            {
                                if (data.BaseItems.Find(cp => cp.ItemId == item.ParentItemId) != null && m_RdeCheckItems.Contains(item.ParentItemId))
                                {
                                    continue;
                                }

                                if (DataAccessor.BaseItemGet(item.ParentItemId) == null)
                                {
                                    needToUpdateRoot = true;
                                }
                            }
                        }

                        if (needToUpdateRoot)
                        {
                            // The new parent is the destination root for the item's type. It stays
                            // Guid.Empty for top-level items and for types not listed, so
                            // top-level items stay top-level.
                            Guid newRootId = Guid.Empty;
                            if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Connection || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                            {
                                if (!Guid.Empty.Equals(item.ParentItemId))
                                {
                                    newRootId = order.RootConnectionsId;
                                }
                            }
                            else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Application || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderApplications)
                            {
                                if (!Guid.Empty.Equals(item.ParentItemId))
                                {
                                    newRootId = order.RootApplicationsId;
                                }
                            }
                            else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Credential || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials)
                            {
                                if (!Guid.Empty.Equals(item.ParentItemId))
                                {
                                    newRootId = order.RootCredentialsId;
                                }
                            }
                            else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderFavorites || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FavoritesLink || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderLink)
                            {
                                if (!Guid.Empty.Equals(item.ParentItemId))
                                {
                                    newRootId = order.RootFavoritesId;
                                }
                            }
                            else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Layout || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderLayouts)
                            {
                                if (!Guid.Empty.Equals(item.ParentItemId))
                                {
                                    newRootId = order.RootLayoutsId;
                                }
                            }
                            else if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.View || item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FolderViews)
                            {
                                if (!Guid.Empty.Equals(item.ParentItemId))
                                {
                                    newRootId = order.RootViewsId;
                                }
                            }

                            ((BaseItem)item).ParentItemId = newRootId;
                            rootUpdatedItems.Add(item.ItemId);
                        }
                    }
                }

                // newIDs maps new id to old, and oldIDs maps old id to new. oldIDs is used later
                // to remap favorite links and references inside properties.
                Dictionary<Guid, Guid> newIDs = new Dictionary<Guid, Guid>();
                Dictionary<Guid, Guid> oldIDs = new Dictionary<Guid, Guid>();

                // Create new IDs
                foreach (IBaseItem item in data.BaseItems)
                {
                    if (m_CheckedAllRdeItems || m_RdeCheckItems.Contains(item.ItemId))
                    {
                        // Top-level items always keep their ids.
                        if (!Guid.Empty.Equals(item.ParentItemId))
                        {
                            // In sync mode, items that were not re-parented keep their ids if they
                            // are public or are private to the current user, so they overwrite the
                            // stored item with the same id.
                            if (!order.ImportOnly && !rootUpdatedItems.Contains(item.ItemId))
                            {
                                if (!item.Private)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (item.UserId.Equals(DataAccessor.UserId))
                                    {
                                        continue;
                                    }
                                }
                            }

                            // An item not yet in the store keeps its id, except a private item of
                            // another user. Example: in import-only mode, a public item that
                            // already exists gets a new Guid and is added as a copy beside the
                            // original.
                            IBaseItem itemCheck = DataAccessor.BaseItemGet(item.ItemId);
                            if (itemCheck == null && !(item.Private && !item.UserId.Equals(DataAccessor.UserId)))
                            {
                                continue;
                            }

                            // After the id changes, the selection list and both maps are updated
                            // and every child in the file is pointed at the new id, so the
                            // hierarchy survives the renaming.
                            Guid oldId = item.ItemId;
                            ((BaseItem)item).ItemId = Guid.NewGuid();

                            // change check list
                            m_RdeCheckItems.Remove(oldId);
                            m_RdeCheckItems.Add(item.ItemId);

                            newIDs.Add(item.ItemId, oldId);
                            oldIDs.Add(oldId, item.ItemId);

                            List<BaseItem> subItems = data.BaseItems.FindAll(cp => cp.ParentItemId == oldId);
                            if (subItems != null && subItems.Count > 0)
                            {
                                foreach (BaseItem subItem in subItems)
                                {
                                    subItem.ParentItemId = item.ItemId;
                                }
                            }
                        }
                    }
                }

                // The change log stays off for the whole bulk write. It is switched back on when
                // this method ends.
                DataAccessor.TurnOffChangeLog = true;
                // The transaction is committed at the end of the try block. On cancellation or an
                // exception, the completion handler rolls it back.
                DataAccessor.StartTransaction();

                // baseitems
                status = new ImportStatus(1, 0, 0);
                foreach (IBaseItem item in data.BaseItems)
                {
                    if (backgroundWorkerImportRDE.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (m_CheckedAllRdeItems || m_RdeCheckItems.Contains(item.ItemId))
                    {
                        // A selected item is written when importing only, when overwriting, or
                        // when no item with its id is stored yet.
                        if (order.ImportOnly || order.Overwrite || DataAccessor.BaseItemGet(item.ItemId) == null)
                        {
                            // Ownership rules: in an organization environment every item becomes
                            // private with an empty user id. In a personal environment, root items
                            // become public, and other private items are assigned to the current
                            // user.
                            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.Organization)
                            {
                                item.Private = true;
                            }

                            if (item.Private)
                            {
                                if (ConnectionManager.RootItems.Contains(item.ItemId) && (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.Personal))
                                {
                                    item.Private = false;
                                    item.UserId = Guid.Empty;
                                }
                                else if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.Organization)
                                {
                                    item.UserId = Guid.Empty;
                                }
                                else
                                {
                                    item.UserId = DataAccessor.UserId;
                                }
                            }

                            // A favorites link holds the id of its favorite item in ExternalId. If
                            // that item got a new id above, the link is remapped through oldIDs. A
                            // value that is not a Guid is left as it is.
                            if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FavoritesLink && !string.IsNullOrEmpty(item.ExternalId))
                            {
                                // reimporting favorites link folders: External id is favorite item id and for new favorites items the id is changed
                                try
                                {
                                    if (oldIDs.ContainsKey(new Guid(item.ExternalId)))
                                    {
                                        item.ExternalId = oldIDs[new Guid(item.ExternalId)].ToString();
                                    }
                                }
                                catch (Exception)
                                {
                                    // no valid guid
                                }
                            }

                            DataAccessor.BaseItemSet(item);

                            // The clone is taken after the item is stored. The property and usage
                            // loops iterate the clone's collections.
                            BaseItem myCopy = (BaseItem)((BaseItem)item).Clone();

                            // copy properties
                            if (item.PropertiesData != null)
                            {
                                // Each property set is copied with the item's current id.
                                // References inside it are remapped through oldIDs, and credential
                                // encryption is converted before storing.
                                foreach (PropertiesItemData properties in myCopy.PropertiesData)
                                {
                                    PropertiesItemData propertiesCopy = (PropertiesItemData)properties.Clone();
                                    propertiesCopy.ItemId = item.ItemId;
                                    PlugInAccessor.CheckReferenceIds(propertiesCopy, oldIDs);
                                    DataAccessor.PropertiesSet(item, DataAccessor.ChangeCredentialPropertiesEncryptionFromSaveMode(propertiesCopy, true));
                                }
                            }

                            // copy properties usage
                            if (item.PropertiesUsage != null)
                            {
                                List<PropertiesItemUsage> usages = new List<PropertiesItemUsage>();
                                foreach (PropertiesItemUsage usage in myCopy.PropertiesUsage)
                                {
                                    usages.Add((PropertiesItemUsage)usage.Clone());
                                }

                                foreach (PropertiesItemUsage iusage in usages)
                                {
                                    PropertiesItemUsage propUsageCopy = (PropertiesItemUsage)iusage.Clone();
                                    propUsageCopy.ItemId = item.ItemId;
                                    propUsageCopy.UserId = DataAccessor.UserId;
                                    DataAccessor.PropertiesUsageSet(item, iusage);
                                }
                            }

                            // Add roles
                            if (item.RoleIds != null && item.RoleIds.Count > 0)
                            {
                                List<Guid> storedRoleIds = DataAccessor.BaseItemGet(item.ItemId).RoleIds;
                                List<Guid> oldRoleIds = new List<Guid>();
                                if (storedRoleIds != null)
                                {
                                    foreach (Guid roleId in storedRoleIds)
                                    {
                                        oldRoleIds.Add(roleId);
                                    }
                                }

                                // remove old properties roles
                                foreach (Guid roleId in oldRoleIds)
                                {
                                    if (!item.RoleIds.Contains(roleId))
                                    {
                                        DataAccessor.BaseItemRolesRemove(item, roleId);
                                    }
                                }

                                // add new properties roles
                                foreach (Guid roleId in item.RoleIds)
                                {
                                    if (!oldRoleIds.Contains(roleId))
                                    {
                                        DataAccessor.BaseItemRolesAdd(item, roleId);
                                    }
                                }
                            }

                            // Row 1 counts every written base item and shows the warning image
                            // while the phase runs.
                            status.m_Count++;
                            status.m_ImageIndex = 2;
                            backgroundWorkerImportRDE.ReportProgress(20, status);
                        }
                    }
                }
                // Row 1 switches to the check image when the phase ends.
                status.m_ImageIndex = 0;
                backgroundWorkerImportRDE.ReportProgress(50, status);

                // logs
                status = new ImportStatus(2, 0, 4);
                // Row 2 tracks the logs phase.
                backgroundWorkerImportRDE.ReportProgress(50, status);

                foreach (LogItem item in data.Logs)
                {
                    if (backgroundWorkerImportRDE.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Log types whose node was unchecked are skipped. Log types without a node of
                    // their own are always written.
                    if (item.LogType == CloudAdminAPI.Interfaces.LogTypes.Change && !CheckLogChange)
                    {
                        continue;
                    }
                    if (item.LogType == CloudAdminAPI.Interfaces.LogTypes.Error && !CheckLogError)
                    {
                        continue;
                    }
                    if (item.LogType == CloudAdminAPI.Interfaces.LogTypes.Logbook && !CheckLogLogbook)
                    {
                        continue;
                    }
                    if (item.LogType == CloudAdminAPI.Interfaces.LogTypes.Security && !CheckLogSecurity)
                    {
                        continue;
                    }
                    if (item.LogType == CloudAdminAPI.Interfaces.LogTypes.History && !CheckLogHistory)
                    {
                        continue;
                    }

                    item.SetTimestampByCode = true;
                    DataAccessor.LogItemAdd(item);

                    // Row 2 counts each written log item.
                    status.m_Count++;
                    status.m_ImageIndex = 2;
                    backgroundWorkerImportRDE.ReportProgress(60, status);
                }

                status.m_ImageIndex = 0;
                backgroundWorkerImportRDE.ReportProgress(70, status);

                // properties
                status = new ImportStatus(3, 0, 4);
                // Row 3 tracks the settings phase.
                backgroundWorkerImportRDE.ReportProgress(70, status);

                // Only property sets that belong to the settings item are imported.
                List<PropertiesItemData> settings = data.Properties.FindAll(cp => cp.ItemId.Equals(ConfigDataAccessor.SettingsId));
                if (settings != null)
                {
                    foreach (PropertiesItemData item in settings)
                    {
                        if (backgroundWorkerImportRDE.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // The user id decides which check box applies. A set with a user id is
                        // imported when user-specific settings are checked, and a set without one
                        // when environment settings are checked. Example: a set with an empty user
                        // id and environment settings unchecked is skipped.
                        if (!item.UserId.Equals(Guid.Empty) || CheckSettingsEnvironment)
                        {
                            if (!item.UserId.Equals(Guid.Empty) && !CheckSettingsUserSpecific)
                            {
                                continue;
                            }
                            else
                            {
                                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, item);
                                status.m_Count++;
                                status.m_ImageIndex = 2;
                                backgroundWorkerImportRDE.ReportProgress(80, status);
                            }
                        }
                    }
                }

                status.m_ImageIndex = 0;
                // Row 3 switches to the check image once every phase has finished.
                backgroundWorkerImportRDE.ReportProgress(100, status);

                // commit transaction
                DataAccessor.EndTransaction(true);
            }
            catch (Exception err)
            {
                // The exception is returned as the Result, which the completion handler turns into
                // an error message and a rollback.
                e.Result = err;
            }
            finally
            {
                // The change log is switched back on whether the import finished, was cancelled or
                // failed.
                DataAccessor.TurnOffChangeLog = false;
            }
        }

        #endregion
    }
}
