/*
 * Shows the properties of one selected item: its name and icon, path, description and, for
 * connections and applications, protocol and destination, with three tab pages below for history,
 * change log and logbook. SetCurrentItem stores the item, resets the edit toggle and calls
 * RefreshData to fill the header, then passes the item id to the three child controls, or clears
 * them when the item is null. The edit toggle unlocks the description memo and the save button.
 * Saving reloads the item by id and writes back only the description. The splitter position comes
 * from the user profile in the constructor and is written back in DockControlClosing.
 */
namespace CloudAdminUI.DockControls
{
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using CloudAdminAPI;
    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.DataObjects;
    using CloudAdminCommon.Helper;

    using CloudAdminResources;

    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Control für "Eigenschaften" von Standard-Objekten.
    /// </summary>
    public partial class ObjectOverviewControl : XtraUserControl, CloudAdminCommon.Interfaces.IDockControlClose
    {
        /// <summary>
        /// Item currently shown. Null means nothing is selected, and RefreshData then blanks every
        /// header field.
        /// </summary>
        private IBaseItem m_BaseItem;

        /// <summary>
        /// The three child controls are created with the field and hosted in the tab pages by the
        /// constructor.
        /// </summary>
        private HistoryControl m_History = new HistoryControl(isObjectOverview: true);
        private ChangeLogControl m_Changes = new ChangeLogControl(isObjectOverview: true);
        private ComputerLogControl m_Logbook = new ComputerLogControl();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ObjectOverviewControl()
        {
            this.InitializeComponent();

            // Restores the height of the upper panel; DockControlClosing stores it again.
            this.splitterControl1.SplitPosition = ProfileAccessor.Profile.ObjectOverviewY;

            // Replaces the designer placeholder texts, such as "simpleButton2", with resource
            // texts and images.
            this.LocalizeControls();

            // History-Control
            this.m_History.Dock = DockStyle.Fill;
            // Each child control goes into the single cell (column 0, row 0) of its tab's table
            // panel and fills it.
            this.tablePanelHistory.Controls.Add(this.m_History);
            this.tablePanelHistory.SetColumn(this.m_History, 0);
            this.tablePanelHistory.SetRow(this.m_History, 0);

            // Changes-Control
            this.m_Changes.Dock = DockStyle.Fill;
            this.tablePanelChanges.Controls.Add(this.m_Changes);
            this.tablePanelChanges.SetColumn(this.m_Changes, 0);
            this.tablePanelChanges.SetRow(this.m_Changes, 0);

            // Logbook-Control
            this.m_Logbook.Dock = DockStyle.Fill;
            this.tablePanelLogbook.Controls.Add(this.m_Logbook);
            this.tablePanelLogbook.SetColumn(this.m_Logbook, 0);
            this.tablePanelLogbook.SetRow(this.m_Logbook, 0);

            // Pressing F1 anywhere in the control opens the property summary help topic.
            this.HelpRequested += this.ComputerLogControl_HelpRequested;
        }

        /// <summary>
        /// Zeigt das gewählte Objekt an.
        /// </summary>
        /// <param name="baseItem">Das anzuzeigende Objekt.</param>
        public void SetCurrentItem(IBaseItem baseItem)
        {
            this.m_BaseItem = baseItem;

            // Each newly selected item starts in read-only mode. RefreshData then syncs the memo
            // and save button to this unchecked state.
            this.checkButtonEdit.Checked = false;

            this.RefreshData();

            // The header has already been blanked by RefreshData, so only the child lists remain
            // to clear.
            if (baseItem == null)
            {
                this.m_History.ClearData();
                this.m_Changes.ClearData();
                this.m_Logbook.ClearData();
                return;
            }

            this.m_History.RefreshData(baseItem.ItemId);

            this.m_Changes.RefreshData(baseItem.ItemId);

            // The logbook gets the item's display text as well as its id.
            this.m_Logbook.RefreshData(baseItem.ItemId, baseItem.Text);
        }

        private void ComputerLogControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.PropertySummary);
        }

        private void LocalizeControls()
        {
            // Button-Texte
            this.checkButtonEdit.Text = Resources.ButtonEdit;
            this.checkButtonEdit.ImageOptions.SvgImage = SvgImages.editnames;

            this.simpleButtonSave.Text = Resources.ButtonSave;
            this.simpleButtonSave.ImageOptions.SvgImage = SvgImages.SaveAs;

            // Registerkarten im unteren Bereich
            this.xtraTabPageChanges.Text = Properties.Resources.ObjectOverview_ChangesTitle;
            this.xtraTabPageChanges.ImageOptions.SvgImage = SvgImages.LogChange;
            this.xtraTabPageChanges.ImageOptions.SvgImageSize = new Size(16, 16);

            this.xtraTabPageHistory.Text = Properties.Resources.ObjectOverview_HistoryTitle;
            this.xtraTabPageHistory.ImageOptions.SvgImage = SvgImages.LogHistory;
            this.xtraTabPageHistory.ImageOptions.SvgImageSize = new Size(16, 16);

            this.xtraTabPageLogbook.Text = Properties.Resources.ObjectOverview_LogbookTitle;
            this.xtraTabPageLogbook.ImageOptions.SvgImage = SvgImages.LogBook;
            this.xtraTabPageLogbook.ImageOptions.SvgImageSize = new Size(16, 16);

            // Labels
            this.labelControlDest.Text = Properties.Resources.HistoryLog_ColumnDestination;
            this.labelControlProt.Text = Properties.Resources.HistoryLog_ColumnProtocol;
            this.labelControlPath_.Text = Properties.Resources.Logs_ColumnItemPath;
        }

        /// <summary>
        /// Aktualisiert die Anzeige.
        /// </summary>
        public void RefreshData()
        {
            this.Cursor = Cursors.WaitCursor;

            if (this.m_BaseItem != null)
            {
                // Turns CRLF, a lone CR and a lone LF all into Environment.NewLine, so on Windows
                // "a\nb\rc" becomes "a\r\nb\r\nc".
                this.memoEditDescription.Text = Regex.Replace(this.m_BaseItem.Description, @"\r\n?|\n", System.Environment.NewLine);
                this.labelControlName.Text = this.m_BaseItem.Text;
                this.labelControlName.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(this.m_BaseItem.ImageId);
                // Editing is offered for private items, or when the security check for the
                // "_Edit_" ident passes on this item.
                this.checkButtonEdit.Enabled = this.m_BaseItem.Private || DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, "_Edit_");
                this.labelControlPath.Text = LogHelper.GetItemPath(this.m_BaseItem);

                // Only connections and applications fill these rows. An application shows its file
                // name in the destination row and leaves the protocol empty.
                if(this.m_BaseItem.NodeTypeId == BaseIds.NodeTypeIds.Connection)
                {
                    ConnectionParameter conn = StandardItemHelper.GetConnectionOnlyWithConnectionProps(this.m_BaseItem.ItemId);
                    this.labelControlProtocol.Text = conn.ConnectionProperties.Protocol.ToString();
                    this.labelControlDestination.Text = conn.ConnectionProperties.Destination;
                }
                else if (this.m_BaseItem.NodeTypeId == BaseIds.NodeTypeIds.Application)
                {
                    ExtAppParameter extApp = StandardItemHelper.GetExtApp(this.m_BaseItem.ItemId);
                    this.labelControlProtocol.Text = string.Empty;
                    this.labelControlDestination.Text = extApp.ExtAppProperties.Filename;
                }
                else
                {
                    this.labelControlProtocol.Text = string.Empty;
                    this.labelControlDestination.Text = string.Empty;
                }
            }
            else
            {
                this.memoEditDescription.Text = string.Empty;
                this.labelControlName.Text = string.Empty;
                this.checkButtonEdit.Enabled = false;
                this.labelControlPath.Text = string.Empty;
                this.labelControlProtocol.Text = string.Empty;
                this.labelControlDestination.Text = string.Empty;
            }

            // Is overwritten by the handler call below, which sets the save button from the
            // toggle's current state.
            this.simpleButtonSave.Enabled = false;

            // Called directly because CheckedChanged does not fire when Checked already had the
            // value being set. This keeps the memo's ReadOnly state and the save button matched to
            // the toggle after every refresh.
            this.checkButtonEdit_CheckedChanged(null, null);

            this.Cursor = Cursors.Default;
        }

        private void checkButtonEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            // The memo is writable and saving is possible only while the edit toggle is checked.
            this.simpleButtonSave.Enabled = this.checkButtonEdit.Checked;
            this.memoEditDescription.ReadOnly = !this.checkButtonEdit.Checked;
        }

        private void simpleButtonSave_Click(object sender, System.EventArgs e)
        {
            // Fetches the stored item again by id and changes only its description, so other
            // fields of the stored item are written back as loaded. m_BaseItem itself is not
            // updated here. If no item is found for the id, nothing is saved.
            IBaseItem baseItem = DataAccessor.BaseItemGet(this.m_BaseItem.ItemId);
            if(baseItem != null)
            {
                // Uses the same line-break normalisation as RefreshData, so a stored description
                // reads back unchanged.
                baseItem.Description = System.Text.RegularExpressions.Regex.Replace(this.memoEditDescription.Text, @"\r\n?|\n", System.Environment.NewLine);
                DataAccessor.BaseItemSet(baseItem);
            }
        }

        /// <summary>
        /// Zeigt den Reiter Logbuch
        /// </summary>
        public void ShowLogbook()
        {
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageLogbook;
        }

        /// <summary>
        /// Zeigt den Reiter Historie
        /// </summary>
        public void ShowHistory()
        {
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageHistory;
        }

        /// <summary>
        /// Walks up the parent chain and returns the first DockPanel ancestor, or null when none is
        /// found.
        /// </summary>
        private DockPanel MyDockPanel
        {
            get
            {
                Control parentCtrl = this;
                while(parentCtrl.Parent != null)
                {
                    if((parentCtrl.Parent as DockPanel) != null)
                    {
                        return (DockPanel)parentCtrl.Parent;
                    }
                    
                    parentCtrl = parentCtrl.Parent;
                }

                return null;
            }
        }

        /// <summary>
        /// Methode, die gerufen wird, wenn das Control geschlossen wird.
        /// </summary>
        public void DockControlClosing()
        {
            // Stores the current splitter position in the user profile and saves the profile, so
            // the next instance starts with the same split.
            ProfileAccessor.Profile.ObjectOverviewY = this.splitterControl1.SplitPosition;
            ProfileAccessor.SaveProfile();
        }
    }
}
