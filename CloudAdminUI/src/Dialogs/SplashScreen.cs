/*
 * Builds a startup dialog that shows the license state and lets the user start, buy, register or
 * import a license. The constructor sets captions from resources, then fills the info texts for
 * evaluation or non-evaluation licenses, then works out the remaining days for time-limited
 * licenses. StartDialog shows the form modally. It returns OK from the Continue button, Retry
 * after a successful license import, and Cancel for any other way of closing. Link targets are
 * kept in the controls' Tag properties and read back by the click handlers.
 */
using CloudAdminAPI.Access;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CommonHelper.License;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Startfenster mit dem Produktnamen, dem Hersteller-Link, den Lizenzdaten
    /// (verbleibende Evaluationstage bzw. Freeware-Hinweis) und den Schaltflächen
    /// Weiter / Start, Weitere Infos, Hier kaufen, Freeware registrieren und Lizenz importieren.
    /// </summary>
    public partial class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            this.InitializeComponent();

            // Captions are set after InitializeComponent so they replace the texts applied from
            // the designer resources.
            this.Text = ProgramName.Fullname;

            this.simpleButtonContinue.Text = Properties.Resources.SplashScreen_Button_Start;
            this.simpleButtonImportLicense.Text = Properties.Resources.SplashScreen_Button_ImportLicense;
            this.simpleButtonBuy.Text = Properties.Resources.SplashScreen_Button_BuyFullVersion;
            this.hyperlinkLabelControlMoreInfo.Text = String.Format(Properties.Resources.SplashScreen_Panel_MoreInfo, "Rocket Remote Desktop");
            // The Tag holds the URL that hyperlinkLabelControlMoreInfo_Click casts back to string
            // and opens.
            this.hyperlinkLabelControlMoreInfo.Tag = Properties.Resources.SplashScreen_LandingPage_Url;

            this.hyperlinkLabelControlVendor.Text = Properties.Resources.SplashScreen_VendorUrlShort;
            this.hyperlinkLabelControlVendor.ToolTip = Properties.Resources.SplashScreen_VendorUrl;

            this.labelControlProductName.Text = "Rocket Remote Desktop";


            // Evaluation licenses keep the Register Freeware button visible; all other licenses
            // hide it and relabel Continue.
            if (ConfigDataAccessor.License.EvalLicense)
            {
                this.labelInfo.Text = Properties.Resources.SplashScreen_EvalInfo;
                // The expired text is only a default: the time-limit block below replaces it
                // unless the license read throws or returns no time data.
                this.labelLeftTime.Text = Properties.Resources.SplashScreen_EvalOver;

                // Registrieren der Evaluationslizenz
                this.simpleButtonRegisterFreeware.Text = Properties.Resources.SplashScreen_Button_RegisterFreeware;
                // simpleButtonBuy_Click reads this URL from the Tag.
                this.simpleButtonBuy.Tag = Properties.Resources.SplashScreen_OrderLicense_Url;

                this.labelControlVersionInfo.Text = Properties.Resources.SplashScreen_ThanksUsingEval;
            }
            else
            {
                this.labelInfo.Text = Properties.Resources.SplashScreen_FreewareInfo;
                this.labelLeftTime.Text = Properties.Resources.SplashScreen_EvalOver;

                // Registrieren der Evaluationslizenz
                this.simpleButtonRegisterFreeware.Text = Properties.Resources.SplashScreen_Button_RegisterFreeware;
                this.simpleButtonBuy.Tag = Properties.Resources.SplashScreen_OrderLicense_Url;
                this.simpleButtonContinue.Text = Properties.Resources.SplashScreen_Button_StartNow;
                this.simpleButtonRegisterFreeware.Visible = false;
                this.labelControlVersionInfo.Text = String.Format(Properties.Resources.SplashScreen_ThanksUsingFreeware, "Rocket Remote Desktop");
            }

            // Only one of three left-time texts applies: days left for time-limited licenses, a
            // freeware note, or "??" for all other licenses.
            if (ConfigDataAccessor.License.IsTimeBombed)
            {
                // Testlizenz: Ablaufdatum prüfen
                try
                {
                    TimeBomb timeBomb = LicenseHandler.GetTimeBombInfoFromLicense(ConfigDataAccessor.LicenseText);

                    // Without time data the constructor returns early, leaving the expired text in
                    // place and the result set to Cancel.
                    if (timeBomb == null)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }

                    DateTime now = DataAccessor.GetCurrentDate();
                    int left = 0;

                    // An expired license keeps left at 0 and disables Continue, so the user can
                    // only buy, register, import or cancel.
                    if (ConfigDataAccessor.CheckForExpiredLicense(timeBomb, now, ConfigDataAccessor.License))
                    {
                        this.simpleButtonContinue.Enabled = false;
                    }
                    else
                    {
                        // Days left are the allowed days minus whole days since install. For
                        // example, with 30 allowed days and an install 12.5 days ago, Days is 12,
                        // so 18 is shown.
                        left = ConfigDataAccessor.License.ExpireDays - now.Subtract(timeBomb.InstallDate).Days;
                    }

                    this.labelLeftTime.Text = String.Format(Properties.Resources.SplashScreen_EvalTimeLeft, left);
                }
                catch (Exception)
                {
                    // Any failure while reading the license blocks Continue but keeps the earlier
                    // label text.
                    this.simpleButtonContinue.Enabled = false;
                }
            }
            else if (ConfigDataAccessor.License.ProdLicType == ProductType.Freeware)
            {
                this.labelLeftTime.Text = Properties.Resources.SplashScreen_UsingFreeware;
            }
            else
            {
                this.labelLeftTime.Text = String.Format(Properties.Resources.SplashScreen_EvalTimeLeft, "??");
            }

            // Cancel is the default result, so closing the window without pressing Continue or
            // finishing an import yields Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        public DialogResult StartDialog() => this.ShowDialog();


        private void hyperlinkLabelControlMoreInfo_Click(object sender, EventArgs e)
        {
            string oUrl = (string)this.hyperlinkLabelControlMoreInfo.Tag;
            CommonHelper.Helper.StartProcess.StartUrlProcess(oUrl);
        }


        private void simpleButtonContinue_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void simpleButtonBuy_Click(object sender, EventArgs e)
        {
            string oUrl = (string)this.simpleButtonBuy.Tag;
            CommonHelper.Helper.StartProcess.StartUrlProcess(oUrl);
        }


        void simpleButtonImportLicense_Click(object sender, System.EventArgs e)
        {
            this.openFileDialog1.Filter = Properties.Resources.InfoAbout_ImportLicense_FileFilter;
            this.openFileDialog1.FileName = String.Empty;
            this.openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            this.openFileDialog1.RestoreDirectory = true;
            // The conditions short-circuit, so the import runs only after a file is chosen. A
            // failed import leaves the dialog open and shows no message.
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK &&
                !this.openFileDialog1.FileName.Equals(String.Empty) &&
                CloudAdminCommon.Helper.LicenseHelper.ImportNewLicenseFromFile(this.openFileDialog1.FileName, true))
            {
                MessageBox.Show(this,
                    CloudAdminResources.Resources.RestartApp_Info,
                    CloudAdminResources.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Retry tells the caller that a new license was imported, which differs from both
                // starting with OK and cancelling.
                this.DialogResult = DialogResult.Retry;
                this.Close();
            }
        }


        private void simpleButtonRegisterFreeware_Click(object sender, EventArgs e)
        {
            CommonHelper.Helper.StartProcess.StartUrlProcess(Properties.Resources.SplashScreen_FreewareReg_Url);
        }


        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the other links, this handler opens the full vendor URL from resources rather
        /// than reading a Tag, since the label shows the short form.
        /// </summary>
        private void hyperlinkLabelControlVendor_Click(object sender, EventArgs e)
        {
            CommonHelper.Helper.StartProcess.StartUrlProcess(Properties.Resources.SplashScreen_VendorUrl);
        }
    }
}
