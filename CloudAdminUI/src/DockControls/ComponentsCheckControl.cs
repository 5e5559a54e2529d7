/*
 * Runs a components check and shows the results as a three-column table: a status icon with an
 * optional fix button, a category title, and the detail text. The execute button calls
 * RefreshData. RefreshData hides the button panel, calls ExecuteCheck, and on success reveals the
 * table and the copy panel. ExecuteCheck clears the table and loads entries from the plug-ins plus
 * two local entries for the application settings and the display setup. It then builds one row per
 * entry, docks a monitor layout view into the last row, adds the copy buttons and resizes the
 * control from the summed row heights. The copy handlers read the shared fields m_CheckData and
 * m_MonitorSetup that the latest run filled.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static CommonUIHelper.MultiMonitor.Wmi;

namespace CloudAdminUI.DockControls
{
    public partial class ComponentsCheckControl : UserControl
    {
        #region Variables

        /// <summary>
        /// Monitor layout view created near the end of each ExecuteCheck; its Image is what the
        /// copy-image button places on the clipboard.
        /// </summary>
        private CommonUIHelper.MultiMonitor.MonitorSetupDisplay m_MonitorSetup = null;
        /// <summary>
        /// Entries from the latest load, used both to build the rows and to produce the copy-text
        /// output; each run replaces the list rather than merging into it.
        /// </summary>
        private List<CloudAdminAPI.DataObjects.ComponentCheckData> m_CheckData = null;
        /// <summary>
        /// Text panel of the most recently added row. After the row loop this is normally the
        /// display-setup row, because LoadCheckData appends that entry last, so the monitor view
        /// lands beside the display text.
        /// </summary>
        private Panel m_LastCreatedPanel = null;
        /// <summary>
        /// Running sum of row heights in pixels, accumulated by AddRowToTable and used to size both
        /// the table and the whole control.
        /// </summary>
        private int tableHeight = 0;
        #endregion

        #region Constructors

        public ComponentsCheckControl()
        {
            InitializeComponent();
            HelpRequested += ComponentsCheckControl_HelpRequested;

            // The results table and the copy panel stay hidden until a check succeeds, so at first
            // only the execute button panel is visible.
            tablePanel1.Visible = false;
            panel2.Visible = false;
            // The caption from the resources replaces the text set in the designer.
            simpleButtonExecuteCheck.Text = Properties.Resources.ButtonExecuteComponentsCheck;
        }

        #endregion
        #region Events

        /// <summary>
        /// Refresh control
        /// </summary>
        public void RefreshData()
        {
            // The control's Cursor applies while the mouse is over it; Cursor.Current switches the
            // cursor right away for the synchronous work that follows.
            Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;

            // executes the check
            bool checkSuccess = true;
            // The execute button is hidden for the run and made visible again when the check
            // fails. A failed run leaves the results hidden.
            this.panel3.Visible = false;
            try
            {
                // ExecuteCheck returns false when loading the entries throws; it has already
                // reported that error itself, so only the button is restored here.
                if (!ExecuteCheck())
                {
                    checkSuccess = false;
                    this.panel3.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                // Handles exceptions that escape ExecuteCheck outside its own try blocks, such as
                // failures during table cleanup or final layout.
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this,
                    CloudAdminAPI.Access.MessageTypes.Error, "Error on executing components check", ex, true);
                this.panel3.Visible = true;
                checkSuccess = false;
            }
            
            // After a successful run the execute button panel stays hidden while the table and
            // copy panel become visible.
            if (checkSuccess)
            {
                tablePanel1.Visible = true;
                panel2.Visible = true;
            }

            // Reached on every path, because exceptions from ExecuteCheck are caught above, so the
            // wait cursor is always reset.
            Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;
            
           
        }

        /// <summary>
        /// F1 on the control opens the help topic for the components check.
        /// </summary>
        private void ComponentsCheckControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            //Call F1 help file
            CloudAdminCommon.Helper.HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.COMPONENTSCHECK);
        }

        private List<CloudAdminAPI.DataObjects.ComponentCheckData> LoadCheckData()
        {
            // Plug-in results come first, and the returned list must accept additions because two
            // local entries are appended to it.
            List<CloudAdminAPI.DataObjects.ComponentCheckData> result = CloudAdminCommon.Access.PlugInAccessor.ExecuteComponentCheck();

            // Keep this order: the display setup entry must be last so that its row is the one
            // that receives the monitor view.
            result.Add(GetMainComponents());
            result.Add(GetDisplaySetup());

            return result;
        }
        #endregion
        #region Public Methods

        public bool ExecuteCheck()
        {
            // Reset before the rows are summed again; without it every rerun would keep growing
            // the table and control heights.
            tableHeight = 0;

            tablePanel1.SuspendLayout();
            // Removing the previous run's controls and rows restarts row indexing at zero, which
            // AddRowToTable relies on when it uses the row count as the new row index.
            tablePanel1.Controls.Clear();
            tablePanel1.Rows.Clear();
            if (m_CheckData != null)
                m_CheckData.Clear();
            
            try
            {
                // If loading fails, the error is reported and false is returned, leaving the table
                // empty.
                m_CheckData = LoadCheckData();
            }
            catch (System.Exception ex)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error,
                    "Error on executing components check", ex, true);
                return false;
            }
            
            // Each row is built in its own try block, so a faulty entry is reported with its
            // category while the remaining rows are still added.
            foreach (var item in m_CheckData)
            {
                try
                {
                    AddRowToTable(item);
                }
                catch (System.Exception ex)
                {
                    CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error,
                        "Error in Component Check - " + item.Category, ex);
                }
            }

            m_MonitorSetup = new CommonUIHelper.MultiMonitor.MonitorSetupDisplay();
            m_MonitorSetup.Dock = DockStyle.Right;
            // Docked to the right inside the last row's text panel, so the view sits beside the
            // label that fills the rest of the cell.
            m_LastCreatedPanel.Controls.Add(m_MonitorSetup);

            AddCopyButtons();

            tablePanel1.AutoScroll = true;
            // The table is sized to exactly the sum of the absolute row heights.
            tablePanel1.Size = new System.Drawing.Size(tablePanel1.Size.Width, tableHeight);

            tablePanel1.ResumeLayout();
            // Control height equals table height plus the copy panel. For example, two plug-in
            // rows with height 0 (defaulted to 100), plus 120 for the main row and 300 for the
            // display row, give 620; with the designer's 55-pixel panel2 the control becomes 675
            // pixels tall.
            this.Size = new System.Drawing.Size(this.Width, tableHeight + panel2.Height);
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Places two buttons of 175 by 41 pixels in panel2 at y=4: the text button at x=5 and the
        /// image button at x=10+175=185, with their captions wrapping.
        /// </summary>
        private void AddCopyButtons()
        {
            var copyText = new DevExpress.XtraEditors.SimpleButton();
            copyText.Text = CloudAdminUI.Properties.Resources.ButtonCopyComponentCheckText;
            copyText.Size = new System.Drawing.Size(175, 41);
            copyText.Location = new System.Drawing.Point(5,4);
            copyText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            copyText.Click += btnCopyText_Click;

            var copyImage = new DevExpress.XtraEditors.SimpleButton();
            copyImage.Text = CloudAdminUI.Properties.Resources.ButtonCopyComponentCheckImage;
            copyImage.Size = new System.Drawing.Size(175, 41);
            copyImage.Location = new System.Drawing.Point(10 +copyText.Width, 4);
            copyImage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            copyImage.Click += btnCopyImage_Click;

            panel2.Controls.Add(copyText);
            panel2.Controls.Add(copyImage);

        }

        private void btnCopyImage_Click(object sender, System.EventArgs e)
        {
            // Puts the monitor view's current picture on the clipboard.
            System.Windows.Forms.Clipboard.SetImage(m_MonitorSetup.Image);
        }

        private void btnCopyText_Click(object sender, System.EventArgs e)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();

            // If no check has run yet, the entries are loaded on demand for the text without
            // building any table rows.
            if (m_CheckData == null)
                m_CheckData = LoadCheckData();

            // Each entry becomes its category followed by a colon, then its text, then a blank
            // line.
            foreach (var item in m_CheckData)
            {
                result.AppendLine(item.Category + ":");
                result.AppendLine(item.Text);
                result.AppendLine();
            }
            
            // Copied as plain text.
            System.Windows.Forms.Clipboard.SetText(result.ToString(), System.Windows.Forms.TextDataFormat.Text);
        }

        /// <summary>
        /// Builds the display entry as an Info result with a fixed height of 300. Each line comes
        /// from a resource format string filled with one value and ends with a newline.
        /// </summary>
        private CloudAdminAPI.DataObjects.ComponentCheckData GetDisplaySetup()
        {
            var result = new CloudAdminAPI.DataObjects.ComponentCheckData();
            result.Category = CloudAdminUI.Properties.Resources.ComponentsCheck_DisplaySetup;
            result.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.Info;
            result.Text = string.Empty;
            result.Height = 300;

            var text = new System.Text.StringBuilder();

            // An empty string here means the setup is unrecognised, and the final line then shows
            // the unsupported text instead.
            var yourSetup = CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorSetupString();

            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_TotalMonitors + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorCount().ToString());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_SameBounds + System.Environment.NewLine,
                BoolToHumanReadable(CommonUIHelper.MultiMonitor.MonitorTools.AllMonitorsSameBounds()));
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_SameWorkArea + System.Environment.NewLine,
                BoolToHumanReadable(CommonUIHelper.MultiMonitor.MonitorTools.AllMonitorsSameWorkingArea()));
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_OverallBounds + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetOverallMonitorBounds().ToString());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonWithLargestBounds + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorNumber(CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorWithLargestBounds()).ToString());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonWithSmallestBounds + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorNumber(CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorWithSmallestBounds()).ToString());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonWithLargestWorkArea + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorNumber(CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorWithLargestWorkingArea()).ToString());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonWithSmallestWorkArea + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorNumber(CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorWithSmallestWorkingArea()).ToString());
            
            // One block of seven detail lines is written for each screen reported by
            // Screen.AllScreens.
            foreach (var item in System.Windows.Forms.Screen.AllScreens) 
            {
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorDetails + System.Environment.NewLine,
                    CommonUIHelper.MultiMonitor.MonitorTools.GetMonitorNumber(item).ToString());
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorDevicePath + System.Environment.NewLine, 
                    CommonUIHelper.MultiMonitor.MonitorTools.GetDeviceName(item));
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorDeviceName + System.Environment.NewLine,
                    CommonUIHelper.MultiMonitor.MonitorTools.GetRealDeviceName(item));
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorIsPrimary + System.Environment.NewLine, 
                    BoolToHumanReadable(CommonUIHelper.MultiMonitor.MonitorTools.IsPrimary(item)));
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorResolution + System.Environment.NewLine,
                    CommonUIHelper.MultiMonitor.MonitorTools.GetReadableResolution(item));
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorWorkArea + System.Environment.NewLine, 
                    CommonUIHelper.MultiMonitor.MonitorTools.GetReadableWorkingArea(item));
                text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_MonitorColorDepth + System.Environment.NewLine,
                    CommonUIHelper.MultiMonitor.MonitorTools.GetReadableColorDepth(item));
            }

            var gfx = CommonUIHelper.MultiMonitor.MonitorTools.GetGraphicCards();
            var gfxString = string.Empty;
            // Every card name is followed by "; ", so two cards named A and B produce "A; B; ".
            foreach (var item in gfx)
                gfxString += item.DeviceName + "; ";

            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_GfxCards + System.Environment.NewLine, gfxString);
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_Dpi + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetDpi().ToString());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_Theme + System.Environment.NewLine,
                CommonUIHelper.MultiMonitor.MonitorTools.GetThemeName());
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_SymetricMonitorSetup + System.Environment.NewLine,
                BoolToHumanReadable(CommonUIHelper.MultiMonitor.MonitorTools.SymetricMonitorSetup()));
            text.AppendFormat(CloudAdminUI.Properties.Resources.ComponentsCheck_Display_YourMonitorSetup + System.Environment.NewLine,
                yourSetup == "" ? CloudAdminUI.Properties.Resources.ComponentsCheck_Display_Unsupported : yourSetup);

            result.Text = text.ToString();

            return result;
        }

        /// <summary>
        /// Maps a flag to the localized yes or no text used in the display lines.
        /// </summary>
        private string BoolToHumanReadable(bool b)
        {
            if (b)
                return CloudAdminUI.Properties.Resources.ComponentsCheck_Display_Yes;
            else
                return CloudAdminUI.Properties.Resources.ComponentsCheck_Display_No;
        }

        /// <summary>
        /// Builds the application entry from one format string with seven arguments and a height of
        /// 120. The arguments are the OS version, product version, process bitness, executable
        /// directory, the current-user and all-users environment paths, and the settings file path.
        /// </summary>
        private CloudAdminAPI.DataObjects.ComponentCheckData GetMainComponents()
        {
            var result = new CloudAdminAPI.DataObjects.ComponentCheckData();
            result.Category = CloudAdminUI.Properties.Resources.ComponentsCheck_MainCategory;
            result.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.Info;
            result.Text = string.Format(CloudAdminUI.Properties.Resources.ComponentsCheck_AppSettings, System.Environment.OSVersion.VersionString,
                System.Windows.Forms.Application.ProductVersion, System.Environment.Is64BitProcess ? "x64" : "x86",
                System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), CloudAdminCommon.Access.ProfileAccessor.GetCurrentUserEnvironmentPath,
                CloudAdminCommon.Access.ProfileAccessor.GetAllUsersEnvironmentPath, CloudAdminCommon.Access.ConfigDataAccessor.SettingsFilePath);
            result.Height = 120;
            return result;
        }

        /// <summary>
        /// Adds one row for an entry and returns its index. The index is the row count before the
        /// add, so the first row after a clear is 0.
        /// </summary>
        private int AddRowToTable(CloudAdminAPI.DataObjects.ComponentCheckData data)
        {
            int rowCount = tablePanel1.Rows.Count;

            // set default height
            if (data.Height == 0)
                data.Height = 100;

            // A height of 0 has just been replaced by 100, which also changes the entry itself.
            // The row gets that absolute height.
            tablePanel1.Rows.Add(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, data.Height, true);

            // Every row's height counts toward tableHeight, including rows whose later cell setup
            // throws.
            tableHeight += data.Height;

            // icon column
            var iconPanel = new Panel();
            iconPanel.Dock = DockStyle.Fill;
            var iconLabel = new DevExpress.XtraEditors.LabelControl();
            iconLabel.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            // The icon depends on Result; a value outside these four leaves the label without an
            // image.
            if (data.Result == CloudAdminAPI.Interfaces.ComponentCheckResult.Error)
                iconLabel.ImageOptions.SvgImage = CloudAdminResources.SvgImages.warning;
            else if (data.Result == CloudAdminAPI.Interfaces.ComponentCheckResult.OK)
                iconLabel.ImageOptions.SvgImage = CloudAdminResources.SvgImages.check;
            else if (data.Result == CloudAdminAPI.Interfaces.ComponentCheckResult.Info)
                iconLabel.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Information;
            else if (data.Result == CloudAdminAPI.Interfaces.ComponentCheckResult.Failure)
                iconLabel.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ErrorCircle;
            
            iconPanel.Controls.Add(iconLabel);
            iconLabel.Dock = DockStyle.Fill;
            iconLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            // The fix button is docked at the bottom of the icon cell. When FixButtonText is null
            // or empty it falls back to the default caption.
            if (data.ShowFixButton)
            {
                var button = new DevExpress.XtraEditors.SimpleButton();
                if (string.IsNullOrEmpty(data.FixButtonText))
                    button.Text = CloudAdminUI.Properties.Resources.ButtonFix;
                else
                    button.Text = data.FixButtonText;
                button.Dock = DockStyle.Bottom;
                button.Size = new System.Drawing.Size(100, 23);
                // Handlers run in the order they were added: the entry's own fix action runs
                // first, then buttonFix_Click reruns the whole check to show the new state.
                // Without a FixButtonClick, the button appears but has no handler.
                if (data.FixButtonClick != null)
                {
                    button.Click += data.FixButtonClick;
                    button.Click += buttonFix_Click;
                }
                iconPanel.Controls.Add(button);
            }
            tablePanel1.Controls.Add(iconPanel);
            tablePanel1.SetRow(iconPanel, rowCount);
            tablePanel1.SetColumn(iconPanel, 0);

            // title column
            var titleControl = new DevExpress.XtraEditors.LabelControl();
            titleControl.Text = data.Category;
            titleControl.Dock = DockStyle.Fill;
            // Enlarges the title font by two, centres it and wraps it; HTML markup in a category
            // string is rendered.
            titleControl.Appearance.FontSizeDelta = 2;
            titleControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            titleControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            titleControl.AllowHtmlString = true;
            tablePanel1.Controls.Add(titleControl);
            tablePanel1.SetRow(titleControl, rowCount);
            tablePanel1.SetColumn(titleControl, 1);

            // information column
            var textPanel = new Panel();
            textPanel.Dock = DockStyle.Fill;
            var textControl = new DevExpress.XtraEditors.LabelControl();
            textControl.Text = data.Text;
            textControl.Dock = DockStyle.Fill;
            textControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            textControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

            textPanel.Controls.Add(textControl);
            tablePanel1.Controls.Add(textPanel);
            tablePanel1.SetRow(textPanel, rowCount);
            tablePanel1.SetColumn(textPanel, 2);

            // Remembered so that ExecuteCheck can dock the monitor view into the final row.
            m_LastCreatedPanel = textPanel;

            return rowCount;
        }

        /// <summary>
        /// Rebuilds the table after a fix action. It calls ExecuteCheck directly, so the cursor and
        /// the panel visibility are not touched.
        /// </summary>
        private void buttonFix_Click(object sender, System.EventArgs e)
        {
            ExecuteCheck();
        }

        private void buttonExecuteCheck_Click(object sender, System.EventArgs e)
        {
            ExecuteCheck();
        }
        #endregion

        /// <summary>
        /// Wired to the execute button in the designer; it goes through RefreshData so that the
        /// cursor and panel visibility are handled.
        /// </summary>
        private void simpleButtonExecuteCheck_Click(object sender, System.EventArgs e)
        {
            RefreshData();
        }
    }
}
