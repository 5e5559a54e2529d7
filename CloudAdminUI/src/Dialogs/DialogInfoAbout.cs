/*
 * Shows an about dialog built from the loaded licence, the executing assembly's version and
 * localized resources, and lets the user read licence texts or import a new licence. The
 * constructor builds the controls, wires the help and hyperlink events, then calls
 * ReadLicenseInfos. That method fills the licence labels and then calls LocalizeControls for the
 * remaining texts. Three link handlers load text into the one shared richTextBox1 and show it in
 * flyoutPanel1, each returning early while that flyout is open. Two other handlers hand a web
 * address to the shell, and the import button runs ImportLicense.
 */
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Class to implement the info about ... dialog
    /// </summary>
    
    public class DialogInfoAbout : DevExpress.XtraEditors.XtraForm
    {
        #region Ctor(r)
        /// <summary>
        /// Constructor to bind events and initialize members
        /// </summary>
        /// 
        public DialogInfoAbout()
        {
            // This must run first, because every following line uses controls and fields that
            // InitializeComponent creates.
            InitializeComponent();
            // Both the title-bar help button and F1 open the same help topic.
            HelpButtonClicked += new CancelEventHandler(DialogInfoAbout_HelpButtonClicked);
            // The handler for this event forwards to the help-button handler with null arguments,
            // so both routes open the same topic.
            HelpRequested += new HelpEventHandler(DialogInfoAbout_HelpRequested);
            pictureBox2.BackgroundImage = CloudAdminResources.Images.img_about;
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.AppLogo;
            // Both info labels have AllowHtmlString set in the designer, so HyperlinkClick fires
            // only for a link inside their HTML text, not for a click anywhere on the label.
            labelInfoLine1.HyperlinkClick += new HyperlinkClickEventHandler(LabelInfoLine1_HyperlinkClick);
            labelInfoLine4.HyperlinkClick += new HyperlinkClickEventHandler(LabelInfoLine4_HyperlinkClick);
            

            // Licence info is read once at construction; after an import the app restarts instead
            // of refreshing this dialog.
            ReadLicenseInfos();
        }
        /// <summary>
        /// Opens a fixed web address and ignores whatever link inside labelInfoLine1 was clicked,
        /// so every link in that label leads to the same page.
        /// </summary>
        private void LabelInfoLine1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            Process process = null;
            try
            {
                // The shell opens the URL in the default browser; failures are ignored, and
                // ErrorDialog is off so no system error box appears.
                string targetURL = "http://www.s-code.com/products/viewerx/";
                process = new Process();
                process.StartInfo.ErrorDialog = false;
                process.StartInfo.FileName = targetURL;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.CreateNoWindow = true;

                // With UseShellExecute set, a URL FileName is resolved by the shell's protocol
                // association rather than run as an executable.
                process.Start();
            }
            catch (Exception)
            {
            }
            finally
            {
                // process is assigned before anything that can throw, so Close is not called on
                // null. The handle is released, but the started browser is not closed.
                process.Close();
            }
        }

        /// <summary>
        /// Shows a plain-text licence file read from disk in the shared flyout. Unlike the other
        /// handlers, a missing file or folder raises an exception that nothing here catches.
        /// </summary>
        private void LabelInfoLine4_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Ignore the click while the flyout is already open so its text is not replaced under
            // the reader.
            if (flyoutPanel1.FlyoutPanelState.IsActive) return;
            flyoutPanel1.OptionsBeakPanel.BeakLocation = DevExpress.Utils.BeakPanelBeakLocation.Left;
            // The path is built from the current working directory, not the startup folder, so it
            // depends on where the process was started.
            using (StreamReader sr = System.IO.File.OpenText(System.IO.Path.Combine(System.Environment.CurrentDirectory, "FreeRDP", "ApacheLicense.txt")))
            {
                string s = sr.ReadToEnd();
                // Assigning Text replaces whatever an earlier link loaded into the shared text
                // box.
                richTextBox1.Text = s;
                richTextBox1.ReadOnly = true;
                // The flyout is anchored below the EULA link whichever link opened it, since that
                // label is its OwnerControl.
                flyoutPanel1.ShowBeakForm(hyperlinkLabelEula.PointToScreen(new System.Drawing.Point(hyperlinkLabelEula.Width / 2, hyperlinkLabelEula.Height)));
            }

        }


        /// <summary>
        /// HelpEventArgs.Handled is not set here.
        /// </summary>
        private void DialogInfoAbout_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.DialogInfoAbout_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Called directly by the F1 path with a null CancelEventArgs, which is why e is checked
        /// before use.
        /// </summary>
        private void DialogInfoAbout_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CloudAdminCommon.Helper.HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.HelpAbout);
            if (e != null)
            {
                // Cancelling stops Windows Forms from entering its default question-mark help mode
                // after the topic has already been opened.
                e.Cancel = true;
            }
        }
        #endregion // Ctor(r)

        #region Private methods
        /// <summary>
        /// Read infos from license file
        /// </summary>
        private void ReadLicenseInfos()
        {
            try
            {
                #region valid license
                this.labelCompany.Text = CloudAdminCommon.Access.ConfigDataAccessor.License.Company;

                if (CloudAdminCommon.Access.ConfigDataAccessor.License.EvalLicense)
                    this.labelLicenseComment.Text = CloudAdminUI.Properties.Resources.InfoAbout_Eval_Comment;
                else
                    this.labelLicenseComment.Text = CloudAdminCommon.Access.ConfigDataAccessor.License.Comment.Replace("&", "&&");

                if (CloudAdminCommon.Access.ConfigDataAccessor.License.IsTimeBombed)
                {
                    try
                    {
                        // tb can be null. Only the days-left branch checks it; the expire-date
                        // branch does not use it. Any exception in this inner block is swallowed,
                        // and labelExpiration keeps whatever text it had reached.
                        CommonHelper.License.TimeBomb tb = CommonHelper.License.LicenseHandler.GetTimeBombInfoFromLicense(CloudAdminCommon.Access.ConfigDataAccessor.LicenseText);

                        // DateTime.MaxValue and int.MaxValue mean "not set". If neither is set,
                        // labelExpiration keeps its designer text.
                        if (CloudAdminCommon.Access.ConfigDataAccessor.License.ExpireDate != DateTime.MaxValue)
                        {
                            // fix a problem with non-localized date displayed on the dialog when using a foreign language
                            System.Globalization.CultureInfo bak = System.Threading.Thread.CurrentThread.CurrentCulture;
                            // ToLongDateString formats with CurrentCulture, so the UI culture is
                            // swapped in to match the dialog language and restored right after. An
                            // exception between the swap and the restore leaves the thread on the
                            // UI culture.
                            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

                            this.labelExpiration.Text = string.Format(CloudAdminUI.Properties.Resources.InfoAbout_LicenseExpireDate, CloudAdminCommon.Access.ConfigDataAccessor.License.ExpireDate.ToLongDateString());

                            System.Threading.Thread.CurrentThread.CurrentCulture = bak;
                        }

                        // This runs after the expire-date branch, so when both a date and a day
                        // count are set, the days-left text replaces the date text.
                        if (CloudAdminCommon.Access.ConfigDataAccessor.License.ExpireDays != int.MaxValue && tb != null)
                        {
                            // Days left are counted from install to last logon, not to today, so
                            // the label does not change between logons. Example: ExpireDays 30,
                            // installed on day 0, last logon on day 12, shows 18. The value can go
                            // negative once the period has passed.
                            int nDaysLeft = CloudAdminCommon.Access.ConfigDataAccessor.License.ExpireDays - tb.LastLogonDate.Subtract(tb.InstallDate).Days;
                            // The resource string is a format with one placeholder that receives
                            // the day count, which may be negative.
                            this.labelExpiration.Text = string.Format(CloudAdminUI.Properties.Resources.InfoAbout_LicenseDaysLeft, nDaysLeft);
                        }
                    }
                    catch (Exception) { }
                }
                else
                    this.labelExpiration.Text = CloudAdminUI.Properties.Resources.InfoAbout_NoExpiration;

                // SubDate
                DateTime dtcheck = DateTime.MaxValue;
                // The MaxValue initializer is overwritten at once. MaxValue is only the "no end
                // date" marker tested below.
                dtcheck = CloudAdminCommon.Access.ConfigDataAccessor.License.MaintenanceEnd;

                // Maintenance end is shown only for non-ModHost, non-evaluation licences that have
                // a real end date; every other case gets the "no subscription" text.
                if (CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType != CommonHelper.License.ProductType.ModHost &&
                    !CloudAdminCommon.Access.ConfigDataAccessor.License.EvalLicense &&
                    dtcheck != DateTime.MaxValue)
                {
                    // fix a problem with non-localized date displayed on the dialog when using a foreign language
                    System.Globalization.CultureInfo bak = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // Same culture swap as for the expiry date, so the maintenance end date is
                    // formatted in the UI language.
                    System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

                    // The same format pattern as the expiry date: the resource holds one
                    // placeholder for the long date.
                    this.labelSubscription.Text = string.Format(CloudAdminUI.Properties.Resources.InfoAbout_SubscriptionInfo, dtcheck.ToLongDateString());

                    System.Threading.Thread.CurrentThread.CurrentCulture = bak;
                }
                else
                    this.labelSubscription.Text = CloudAdminUI.Properties.Resources.InfoAbout_NoSubscriptionInfo;
                #endregion

                // Runs after the licence labels are filled. An exception in the licence block
                // skips it, so titles, version and buttons keep their designer text.
                LocalizeControls();

                // Import is offered only to administrators, and not when the licence comes from
                // the registry.
                this.buttonImportLicense.Enabled = CloudAdminCommon.Access.DataAccessor.SecurityIsAdministrator() && !CloudAdminCommon.Access.ConfigDataAccessor.ReadLicenseFromRegistry;
            }
            catch (Exception ex)
            {
                // Reported as a warning so the dialog still opens.
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Warning, CloudAdminUI.Properties.Resources.InfoAbout_ErrorReadingLicense, ex);
            }
        }

        /// <summary>
        /// Read verion number etc
        /// </summary>
        private void LocalizeControls()
        {
            // dialog title
            this.Text = CloudAdminUI.Properties.Resources.InfoAbout_Title + CloudAdminAPI.Access.ProgramName.Fullname;

            // version number
            this.labelProductName.Text = CloudAdminAPI.Access.ProgramName.FullnameWithPatch.Replace("Nimbus", "Nimbus®");
            // This is the UI assembly's own version, not that of any resources assembly.
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.labelVersion.Text = string.Format(CloudAdminUI.Properties.Resources.InfoAbout_VersionInfo, version == "999.999.999.999" ? "Dev" : version);

            // copyright
            this.labelCopyright.Text = string.Format(CloudAdminUI.Properties.Resources.ProductCopyright, CloudAdminUI.Properties.Resources.ProductVendor);
            this.labelCopyright.UseMnemonic = false;

            // link to the EULA (license agreement)
            this.hyperlinkLabelEula.Text = CloudAdminUI.Properties.Resources.InfoAbout_ReadEULA_LinkLabel;

            //Licensed to
            this.labelLicensedTo.Text = CloudAdminUI.Properties.Resources.InfoAbout_LicensedTo;
            this.labelLicensedTo.UseMnemonic = false;


            // Import License
            this.buttonImportLicense.Text = CloudAdminUI.Properties.Resources.InfoAbout_ImportLicense;

            // Product URL
            this.hyperlinkLabelCompany.Text = CloudAdminUI.Properties.Resources.ProductVendorUrl;
            // This replaces the designer's English filter. The string must keep the
            // description|pattern pair format, or the dialog rejects it.
            this.xtraOpenFileDialog1.Filter = CloudAdminUI.Properties.Resources.InfoAbout_ImportLicense_FileFilter;

            // Close
            this.buttonClose.Text = CloudAdminResources.Resources.ButtonClose;
            this.hyperlinkLabelControlUsedComponents.Text = CloudAdminUI.Properties.Resources.UsedComponents_LinkLabel;
            this.labelInfoLine1.Text = CloudAdminUI.Properties.Resources.InfoAbout_VNCLicInfo;
            this.labelInfoLine2.Text = CloudAdminUI.Properties.Resources.InfoAbout_PuttyInfo;
            this.labelInfoLine3.Text = CloudAdminUI.Properties.Resources.InfoAbout_SharpAvi;
            this.labelInfoLine4.Text = CloudAdminUI.Properties.Resources.InfoAbout_FreeRDP;
        }

        /// <summary>
        /// Import a new license
        /// </summary>
        private void ImportLicense()
        {
            // A cancelled dialog or an empty file name does nothing.
            if (xtraOpenFileDialog1.ShowDialog() == DialogResult.OK && !xtraOpenFileDialog1.FileName.Equals(string.Empty))
            {
                // Restart only after a successful import, so the new licence is loaded on startup.
                if (CloudAdminCommon.Helper.LicenseHelper.ImportNewLicenseFromFile(xtraOpenFileDialog1.FileName, true))
                {
                    // The caption is a fixed literal, not a resource, so it stays the same in
                    // every UI language.
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.RestartApp_Info, "Nimbus Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Runs only after the user closes the information box, because Show is modal.
                    CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
                }
            }
        }
        #endregion // Private methods

        #region Event handler
        /// <summary>
        /// Import license button
        /// </summary>
        private void buttonImportLicense_Click(object sender, EventArgs e)
        {
            // Enabled only for administrators whose licence is not read from the registry;
            // ReadLicenseInfos sets that state.
            ImportLicense();
        }

        /// <summary>
        /// Close button
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose also has DialogResult.Cancel and is the form's CancelButton, so Escape
            // closes the dialog as well.
            this.Close();
        }

        /// <summary>
        /// the link to the vendor web site
        /// </summary>
        private void hyperlinkLabelCompany_Click(object sender, EventArgs e)
        {
            // The address is the link label's current text, which LocalizeControls sets from a
            // resource. Any failure to start it is swallowed.
            try
            {
                Process process = new Process();
                process.StartInfo.ErrorDialog = false;
                process.StartInfo.FileName = this.hyperlinkLabelCompany.Text;
                process.StartInfo.UseShellExecute = true;
                // With the OPEN verb, the shell opens the address with its registered handler.
                process.StartInfo.Verb = "OPEN";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                process.Start();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// the link to the EULA
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hyperlinkLabelEula_Click(object sender, EventArgs e)
        {
            // While the flyout is open, a second click is ignored and the displayed text is kept.
            if (flyoutPanel1.FlyoutPanelState.IsActive) return;
            flyoutPanel1.OptionsBeakPanel.BeakLocation = DevExpress.Utils.BeakPanelBeakLocation.Left;
            // The EULA is an embedded resource of CloudAdminResources.dll next to the executable;
            // the name is namespace-qualified and must match the embedded name exactly.
            Assembly objAssembly = Assembly.LoadFrom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "CloudAdminResources.dll"));
            Stream _stream = null;
            // GetManifestResourceStream returns null for an unknown name, and LoadFile then
            // throws, uncaught in this handler.
            _stream = objAssembly.GetManifestResourceStream("CloudAdminResources.Eula.Remote_Desktop_EULA.rtf");
            // LoadFile replaces the shared text box content with RTF, so a plain-text stream here
            // would fail to load.
            richTextBox1.LoadFile(_stream, RichTextBoxStreamType.RichText);
            richTextBox1.ReadOnly = true;
            // The point is the bottom centre of the EULA label in screen coordinates, where the
            // beak of the flyout attaches.
            flyoutPanel1.ShowBeakForm(hyperlinkLabelEula.PointToScreen(new System.Drawing.Point(hyperlinkLabelEula.Width / 2, hyperlinkLabelEula.Height)));

        }
        /// <summary>
        /// Shows the third-party component licence text with the same pattern as the EULA handler:
        /// guard, load from the resources assembly, then show the flyout.
        /// </summary>
        private void hyperlinkLabelControlUsedComponents_Click(object sender, EventArgs e)
        {
            if (flyoutPanel1.FlyoutPanelState.IsActive) return;
            flyoutPanel1.OptionsBeakPanel.BeakLocation = DevExpress.Utils.BeakPanelBeakLocation.Left;
            // LoadFrom reads the assembly from the startup folder on each click. Errors from a
            // missing file are not caught here.
            Assembly objAssembly = Assembly.LoadFrom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "CloudAdminResources.dll"));
            Stream _stream = null;
            // As with the EULA, a wrong resource name yields null, and LoadFile then throws.
            _stream = objAssembly.GetManifestResourceStream("CloudAdminResources.Eula.version-license.txt");
            // The third-party notice is plain text, unlike the RTF EULA, so the stream type must
            // differ.
            richTextBox1.LoadFile(_stream, RichTextBoxStreamType.PlainText);
            richTextBox1.ReadOnly = true;
            // The flyout is again placed under the EULA label, even though this handler belongs to
            // the components link.
            flyoutPanel1.ShowBeakForm(hyperlinkLabelEula.PointToScreen(new System.Drawing.Point(hyperlinkLabelEula.Width / 2, hyperlinkLabelEula.Height)));

        }
        #endregion // Event handler

        /// <summary>
        /// components owns xtraOpenFileDialog1, which was created with it. Controls added to the
        /// form, including flyoutPanel1 and tablePanel1, are disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for non-visual components such as the file dialog, so Dispose can release them
        /// together.
        /// </summary>
        private IContainer components;
        private TablePanel tablePanel1;
        private LabelControl labelVersion;
        private LabelControl labelProductName;
        private PictureBox pictureBox2;
        private LabelControl labelCopyright;
        private SimpleButton buttonClose;
        private SimpleButton buttonImportLicense;
        private LabelControl labelInfoLine3;
        private LabelControl labelInfoLine2;
        private LabelControl labelInfoLine1;
        private LabelControl labelSubscription;
        private LabelControl labelExpiration;
        private LabelControl labelLicenseComment;
        private HyperlinkLabelControl hyperlinkLabelEula;
        private HyperlinkLabelControl hyperlinkLabelCompany;
        private LabelControl labelLicensedTo;
        private LabelControl labelCompany;
        private XtraOpenFileDialog xtraOpenFileDialog1;
        /// <summary>
        /// One flyout serves all three text links; its IsActive state is the guard each handler
        /// checks first.
        /// </summary>
        private DevExpress.Utils.FlyoutPanel flyoutPanel1;
        private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl2;
        /// <summary>
        /// The single text view inside the flyout. Each link handler overwrites its content and
        /// sets it to read-only.
        /// </summary>
        private RichTextBox richTextBox1;
        private HyperlinkLabelControl hyperlinkLabelControlUsedComponents;
        private LabelControl labelInfoLine4;
        /// <summary>
        /// Lays out a two-column table of 18 rows: an 86-pixel image row, fixed 26-pixel rows, a
        /// 30-pixel row for the components link and a relative last row. Most controls span both
        /// columns, and the two buttons share row 16. flyoutPanel1 sits outside the table, owned by
        /// the EULA label, and holds richTextBox1.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            tablePanel1 = new TablePanel();
            labelInfoLine4 = new LabelControl();
            hyperlinkLabelControlUsedComponents = new HyperlinkLabelControl();
            labelCompany = new LabelControl();
            buttonClose = new SimpleButton();
            buttonImportLicense = new SimpleButton();
            labelInfoLine3 = new LabelControl();
            labelInfoLine2 = new LabelControl();
            labelInfoLine1 = new LabelControl();
            labelSubscription = new LabelControl();
            labelExpiration = new LabelControl();
            labelLicenseComment = new LabelControl();
            hyperlinkLabelEula = new HyperlinkLabelControl();
            hyperlinkLabelCompany = new HyperlinkLabelControl();
            labelLicensedTo = new LabelControl();
            labelVersion = new LabelControl();
            labelProductName = new LabelControl();
            pictureBox2 = new PictureBox();
            labelCopyright = new LabelControl();
            xtraOpenFileDialog1 = new XtraOpenFileDialog(components);
            flyoutPanel1 = new FlyoutPanel();
            flyoutPanelControl2 = new FlyoutPanelControl();
            richTextBox1 = new RichTextBox();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)flyoutPanel1).BeginInit();
            flyoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)flyoutPanelControl2).BeginInit();
            flyoutPanelControl2.SuspendLayout();
            SuspendLayout();
            // 
            // tablePanel1
            // 
            tablePanel1.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Relative, 30.39F), new TablePanelColumn(TablePanelEntityStyle.Relative, 29.61F) });
            tablePanel1.Controls.Add(labelInfoLine4);
            tablePanel1.Controls.Add(hyperlinkLabelControlUsedComponents);
            tablePanel1.Controls.Add(labelCompany);
            tablePanel1.Controls.Add(buttonClose);
            tablePanel1.Controls.Add(buttonImportLicense);
            tablePanel1.Controls.Add(labelInfoLine3);
            tablePanel1.Controls.Add(labelInfoLine2);
            tablePanel1.Controls.Add(labelInfoLine1);
            tablePanel1.Controls.Add(labelSubscription);
            tablePanel1.Controls.Add(labelExpiration);
            tablePanel1.Controls.Add(labelLicenseComment);
            tablePanel1.Controls.Add(hyperlinkLabelEula);
            tablePanel1.Controls.Add(hyperlinkLabelCompany);
            tablePanel1.Controls.Add(labelLicensedTo);
            tablePanel1.Controls.Add(labelVersion);
            tablePanel1.Controls.Add(labelProductName);
            tablePanel1.Controls.Add(pictureBox2);
            tablePanel1.Controls.Add(labelCopyright);
            tablePanel1.Dock = DockStyle.Top;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Padding = new Padding(8);
            tablePanel1.Rows.AddRange(new TablePanelRow[] { new TablePanelRow(TablePanelEntityStyle.Absolute, 86F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Absolute, 30F), new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(494, 534);
            tablePanel1.TabIndex = 25;
            // 
            // labelInfoLine4
            // 
            labelInfoLine4.AllowHtmlString = true;
            tablePanel1.SetColumn(labelInfoLine4, 0);
            tablePanel1.SetColumnSpan(labelInfoLine4, 2);
            labelInfoLine4.Dock = DockStyle.Fill;
            labelInfoLine4.Location = new System.Drawing.Point(11, 435);
            labelInfoLine4.Name = "labelInfoLine4";
            tablePanel1.SetRow(labelInfoLine4, 14);
            labelInfoLine4.Size = new System.Drawing.Size(472, 20);
            labelInfoLine4.TabIndex = 19;
            labelInfoLine4.Text = "Info4";
            // 
            // hyperlinkLabelControlUsedComponents
            // 
            tablePanel1.SetColumn(hyperlinkLabelControlUsedComponents, 0);
            tablePanel1.SetColumnSpan(hyperlinkLabelControlUsedComponents, 2);
            hyperlinkLabelControlUsedComponents.Dock = DockStyle.Fill;
            hyperlinkLabelControlUsedComponents.Location = new System.Drawing.Point(11, 461);
            hyperlinkLabelControlUsedComponents.Name = "hyperlinkLabelControlUsedComponents";
            tablePanel1.SetRow(hyperlinkLabelControlUsedComponents, 15);
            hyperlinkLabelControlUsedComponents.Size = new System.Drawing.Size(472, 24);
            hyperlinkLabelControlUsedComponents.TabIndex = 18;
            hyperlinkLabelControlUsedComponents.Text = "Used 3rd party components - license information";
            hyperlinkLabelControlUsedComponents.Click += new System.EventHandler(hyperlinkLabelControlUsedComponents_Click);
            // 
            // labelCompany
            // 
            labelCompany.Appearance.BackColor = System.Drawing.SystemColors.Info;
            labelCompany.Appearance.Options.UseBackColor = true;
            tablePanel1.SetColumn(labelCompany, 0);
            tablePanel1.SetColumnSpan(labelCompany, 2);
            labelCompany.Dock = DockStyle.Fill;
            labelCompany.Location = new System.Drawing.Point(11, 253);
            labelCompany.Name = "labelCompany";
            tablePanel1.SetRow(labelCompany, 7);
            labelCompany.Size = new System.Drawing.Size(472, 20);
            labelCompany.TabIndex = 17;
            labelCompany.Text = "Company";
            // 
            // buttonClose
            // 
            tablePanel1.SetColumn(buttonClose, 1);
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Dock = DockStyle.Fill;
            buttonClose.Location = new System.Drawing.Point(253, 491);
            buttonClose.Name = "buttonClose";
            tablePanel1.SetRow(buttonClose, 16);
            buttonClose.Size = new System.Drawing.Size(230, 20);
            buttonClose.TabIndex = 14;
            buttonClose.Text = "Close";
            buttonClose.Click += new System.EventHandler(buttonClose_Click);
            // 
            // buttonImportLicense
            // 
            tablePanel1.SetColumn(buttonImportLicense, 0);
            buttonImportLicense.Dock = DockStyle.Fill;
            buttonImportLicense.Location = new System.Drawing.Point(11, 491);
            buttonImportLicense.Name = "buttonImportLicense";
            tablePanel1.SetRow(buttonImportLicense, 16);
            buttonImportLicense.Size = new System.Drawing.Size(236, 20);
            buttonImportLicense.TabIndex = 13;
            buttonImportLicense.Text = "Import Lic";
            buttonImportLicense.Click += new System.EventHandler(buttonImportLicense_Click);
            // 
            // labelInfoLine3
            // 
            tablePanel1.SetColumn(labelInfoLine3, 0);
            tablePanel1.SetColumnSpan(labelInfoLine3, 2);
            labelInfoLine3.Dock = DockStyle.Fill;
            labelInfoLine3.Location = new System.Drawing.Point(11, 409);
            labelInfoLine3.Name = "labelInfoLine3";
            tablePanel1.SetRow(labelInfoLine3, 13);
            labelInfoLine3.Size = new System.Drawing.Size(472, 20);
            labelInfoLine3.TabIndex = 12;
            labelInfoLine3.Text = "Info3";
            // 
            // labelInfoLine2
            // 
            tablePanel1.SetColumn(labelInfoLine2, 0);
            tablePanel1.SetColumnSpan(labelInfoLine2, 2);
            labelInfoLine2.Dock = DockStyle.Fill;
            labelInfoLine2.Location = new System.Drawing.Point(11, 383);
            labelInfoLine2.Name = "labelInfoLine2";
            tablePanel1.SetRow(labelInfoLine2, 12);
            labelInfoLine2.Size = new System.Drawing.Size(472, 20);
            labelInfoLine2.TabIndex = 11;
            labelInfoLine2.Text = "Info2";
            // 
            // labelInfoLine1
            // 
            labelInfoLine1.AllowHtmlString = true;
            tablePanel1.SetColumn(labelInfoLine1, 0);
            tablePanel1.SetColumnSpan(labelInfoLine1, 2);
            labelInfoLine1.Dock = DockStyle.Fill;
            labelInfoLine1.Location = new System.Drawing.Point(11, 357);
            labelInfoLine1.Name = "labelInfoLine1";
            tablePanel1.SetRow(labelInfoLine1, 11);
            labelInfoLine1.Size = new System.Drawing.Size(472, 20);
            labelInfoLine1.TabIndex = 10;
            labelInfoLine1.Text = "Info1";
            // 
            // labelSubscription
            // 
            labelSubscription.Appearance.BackColor = System.Drawing.SystemColors.Info;
            labelSubscription.Appearance.Options.UseBackColor = true;
            tablePanel1.SetColumn(labelSubscription, 0);
            tablePanel1.SetColumnSpan(labelSubscription, 2);
            labelSubscription.Dock = DockStyle.Fill;
            labelSubscription.Location = new System.Drawing.Point(11, 331);
            labelSubscription.Name = "labelSubscription";
            tablePanel1.SetRow(labelSubscription, 10);
            labelSubscription.Size = new System.Drawing.Size(472, 20);
            labelSubscription.TabIndex = 9;
            labelSubscription.Text = "Subscription";
            // 
            // labelExpiration
            // 
            labelExpiration.Appearance.BackColor = System.Drawing.SystemColors.Info;
            labelExpiration.Appearance.Options.UseBackColor = true;
            tablePanel1.SetColumn(labelExpiration, 0);
            tablePanel1.SetColumnSpan(labelExpiration, 2);
            labelExpiration.Dock = DockStyle.Fill;
            labelExpiration.Location = new System.Drawing.Point(11, 305);
            labelExpiration.Name = "labelExpiration";
            tablePanel1.SetRow(labelExpiration, 9);
            labelExpiration.Size = new System.Drawing.Size(472, 20);
            labelExpiration.TabIndex = 8;
            labelExpiration.Text = "Expiration";
            // 
            // labelLicenseComment
            // 
            labelLicenseComment.Appearance.BackColor = System.Drawing.SystemColors.Info;
            labelLicenseComment.Appearance.Options.UseBackColor = true;
            tablePanel1.SetColumn(labelLicenseComment, 0);
            tablePanel1.SetColumnSpan(labelLicenseComment, 2);
            labelLicenseComment.Dock = DockStyle.Fill;
            labelLicenseComment.Location = new System.Drawing.Point(11, 279);
            labelLicenseComment.Name = "labelLicenseComment";
            tablePanel1.SetRow(labelLicenseComment, 8);
            labelLicenseComment.Size = new System.Drawing.Size(472, 20);
            labelLicenseComment.TabIndex = 7;
            labelLicenseComment.Text = "LicComments";
            // 
            // hyperlinkLabelEula
            // 
            tablePanel1.SetColumn(hyperlinkLabelEula, 0);
            tablePanel1.SetColumnSpan(hyperlinkLabelEula, 2);
            hyperlinkLabelEula.Dock = DockStyle.Fill;
            hyperlinkLabelEula.Location = new System.Drawing.Point(11, 201);
            hyperlinkLabelEula.Name = "hyperlinkLabelEula";
            tablePanel1.SetRow(hyperlinkLabelEula, 5);
            hyperlinkLabelEula.Size = new System.Drawing.Size(472, 20);
            hyperlinkLabelEula.TabIndex = 6;
            hyperlinkLabelEula.Text = "EULA";
            hyperlinkLabelEula.Click += new System.EventHandler(hyperlinkLabelEula_Click);
            // 
            // hyperlinkLabelCompany 
            // 
            tablePanel1.SetColumn(hyperlinkLabelCompany, 0);
            tablePanel1.SetColumnSpan(hyperlinkLabelCompany, 2);
            hyperlinkLabelCompany.Dock = DockStyle.Fill;
            hyperlinkLabelCompany.Location = new System.Drawing.Point(11, 175);
            hyperlinkLabelCompany.Name = "hyperlinkLabelCompany";
            tablePanel1.SetRow(hyperlinkLabelCompany, 4);
            hyperlinkLabelCompany.Size = new System.Drawing.Size(472, 20);
            hyperlinkLabelCompany.TabIndex = 5;
            hyperlinkLabelCompany.Text = "www.nimbus.example";
            hyperlinkLabelCompany.Click += new System.EventHandler(this.hyperlinkLabelCompany_Click);
            // 
            // labelLicensedTo
            // 
            labelLicensedTo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelLicensedTo.Appearance.Options.UseFont = true;
            tablePanel1.SetColumn(labelLicensedTo, 0);
            labelLicensedTo.Dock = DockStyle.Fill;
            labelLicensedTo.Location = new System.Drawing.Point(11, 227);
            labelLicensedTo.Name = "labelLicensedTo";
            tablePanel1.SetRow(labelLicensedTo, 6);
            labelLicensedTo.Size = new System.Drawing.Size(236, 20);
            labelLicensedTo.TabIndex = 4;
            labelLicensedTo.Text = "Licenced to";
            // 
            // labelVersion
            // 
            tablePanel1.SetColumn(labelVersion, 0);
            tablePanel1.SetColumnSpan(labelVersion, 2);
            labelVersion.Dock = DockStyle.Fill;
            labelVersion.Location = new System.Drawing.Point(11, 123);
            labelVersion.Name = "labelVersion";
            tablePanel1.SetRow(labelVersion, 2);
            labelVersion.Size = new System.Drawing.Size(472, 20);
            labelVersion.TabIndex = 3;
            labelVersion.Text = "Version";
            // 
            // labelProductName
            // 
            labelProductName.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            labelProductName.Appearance.Options.UseFont = true;
            tablePanel1.SetColumn(labelProductName, 0);
            tablePanel1.SetColumnSpan(labelProductName, 2);
            labelProductName.Dock = DockStyle.Fill;
            labelProductName.Location = new System.Drawing.Point(11, 97);
            labelProductName.Name = "labelProductName";
            tablePanel1.SetRow(labelProductName, 1);
            labelProductName.Size = new System.Drawing.Size(472, 20);
            labelProductName.TabIndex = 2;
            labelProductName.Text = "Product Name";
            // 
            // pictureBox2
            // 
            pictureBox2.BackgroundImageLayout = ImageLayout.Stretch;
            tablePanel1.SetColumn(pictureBox2, 0);
            tablePanel1.SetColumnSpan(pictureBox2, 2);
            pictureBox2.Dock = DockStyle.Fill;
            pictureBox2.Location = new System.Drawing.Point(11, 11);
            pictureBox2.Name = "pictureBox2";
            tablePanel1.SetRow(pictureBox2, 0);
            pictureBox2.Size = new System.Drawing.Size(472, 80);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 1;
            pictureBox2.TabStop = false;
            // 
            // labelCopyright 
            // 
            tablePanel1.SetColumn(labelCopyright, 0);
            tablePanel1.SetColumnSpan(labelCopyright, 2);
            labelCopyright.Dock = DockStyle.Fill;
            labelCopyright.Location = new System.Drawing.Point(11, 149);
            labelCopyright.Name = "labelCopyright";
            tablePanel1.SetRow(labelCopyright, 3);
            labelCopyright.Size = new System.Drawing.Size(472, 20);
            labelCopyright.TabIndex = 0;
            labelCopyright.Text = "Copyright";
            // 
            // xtraOpenFileDialog1
            // 
            xtraOpenFileDialog1.DefaultExt = "xml";
            xtraOpenFileDialog1.FileName = "xtraOpenFileDialog1";
            xtraOpenFileDialog1.Filter = "License files (*.xml)|*.xml|All files (*.*)|*.*";
            xtraOpenFileDialog1.RestoreDirectory = true;
            // 
            // flyoutPanel1
            // 
            flyoutPanel1.Controls.Add(flyoutPanelControl2);
            flyoutPanel1.Location = new System.Drawing.Point(11, 559);
            flyoutPanel1.Name = "flyoutPanel1";
            buttonImageOptions1.SvgImage = global::CloudAdminUI.Properties.Resources.delete1;
            flyoutPanel1.OptionsButtonPanel.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] { new DevExpress.Utils.PeekFormButton("Button", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, false) });
            flyoutPanel1.OwnerControl = hyperlinkLabelEula;
            flyoutPanel1.ParentForm = this;
            flyoutPanel1.Size = new System.Drawing.Size(707, 321);
            flyoutPanel1.TabIndex = 26;
            // 
            // flyoutPanelControl2
            // 
            flyoutPanelControl2.Controls.Add(richTextBox1);
            flyoutPanelControl2.Dock = DockStyle.Fill;
            flyoutPanelControl2.FlyoutPanel = flyoutPanel1;
            flyoutPanelControl2.Location = new System.Drawing.Point(0, 0);
            flyoutPanelControl2.Name = "flyoutPanelControl2";
            flyoutPanelControl2.Size = new System.Drawing.Size(707, 321);
            flyoutPanelControl2.TabIndex = 0;
            // 
            // richTextBox1
            // 
            richTextBox1.Dock = DockStyle.Fill;
            richTextBox1.Location = new System.Drawing.Point(2, 2);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.Size = new System.Drawing.Size(703, 317);
            richTextBox1.TabIndex = 0;
            richTextBox1.Text = "";
            // 
            // DialogInfoAbout
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new System.Drawing.Size(494, 528);
            Controls.Add(flyoutPanel1);
            Controls.Add(tablePanel1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DialogInfoAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent; 
            Text = "About ...";
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)flyoutPanel1).EndInit();
            flyoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)flyoutPanelControl2).EndInit();
            flyoutPanelControl2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
