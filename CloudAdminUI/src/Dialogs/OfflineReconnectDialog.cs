/*
 * Shows the dialog used while the application is offline. From it the user can try to reach the
 * database right away, or schedule an automatic retry at one of five intervals given in minutes.
 * The constructor order matters: LocalizeControls fills the interval list and preselects 15
 * minutes, then LoadValues may move the selection to the stored setting, which requires the items
 * to exist already. The chosen interval is exposed in milliseconds through ReconnectInterval, and
 * Set Timer converts it back to minutes before saving it in InternalSettings. Each button closes
 * the dialog with its own DialogResult, so the caller can tell which action happened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon;
using CommonUIHelper;
using CommonUIHelper.KeyValue;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Access;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// DialogResult.Yes means the automatic timer was saved, OK means the reconnect succeeded and
    /// offline mode was switched off, and Cancel means the dialog was closed with no change.
    /// </summary>
    public class OfflineReconnectDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Constructors

        /// <summary>Constructor</summary>
        public OfflineReconnectDialog()
        {
            // GUI initialize
            InitializeComponent();

            // Localize components
            LocalizeControls();

            //Load current automatic reconnect time from settings
            LoadValues();

            // Help handlers
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(OfflineReconnectDialog_HelpButtonClicked);
            // F1 is routed to the same handler as the title-bar help button.
            this.HelpRequested += new HelpEventHandler(OfflineReconnectDialog_HelpRequested);
        }

        /// <summary>Help Request event for the dialog class</summary>
        /// <param name="sender">Default sender</param>
        /// <param name="hlpevent">Event parameters</param>
        private void OfflineReconnectDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Null args are passed here, which is why the button handler checks e before using it.
            OfflineReconnectDialog_HelpButtonClicked(null, null);
        }

        /// <summary>Help Button click event handler</summary>
        /// <param name="sender">Default sender</param>
        /// <param name="e">Event parameters</param>
        private void OfflineReconnectDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //  Call context specific help
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.OfflineReconnectDialog);

            // Avoid events to follow
            if (e != null)
                e.Cancel = true;
        }

        #endregion Constructors

        #region Private methods

        /// <summary>Load selected reconnect time from settings</summary>
        private void LoadValues()
        {
            // The stored value is in minutes. Only 1, 5, 15, 30 and 60 are matched, and any other
            // value leaves the 15-minute default chosen in LocalizeControls.
            switch (ConfigDataAccessor.InternalSettings.ReconnectAutomaticTime)
            {
                // The case-to-index mapping must follow the order in which LocalizeControls adds
                // the items. For example, 30 minutes is the fourth item added, so it maps to index
                // 3.
                case 1:
                    this.comboBoxEditInterval.SelectedIndex = 0;
                    break;
                case 5:
                    this.comboBoxEditInterval.SelectedIndex = 1;
                    break;
                case 15:
                    this.comboBoxEditInterval.SelectedIndex = 2;
                    break;
                case 30:
                    this.comboBoxEditInterval.SelectedIndex = 3;
                    break;
                case 60:
                    this.comboBoxEditInterval.SelectedIndex = 4;
                    break;
            }
        }

        /// <summary>Initialize component texts</summary>
        private void LocalizeControls()
        {
            // Sets all user-visible texts from resources, replacing the designer placeholders.
            this.Text = Properties.Resources.OfflineReconnect_Title;

            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.Offline;
            this.simpleButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
            this.labelControlHowTo.Text = Properties.Resources.OfflineReconnect_Info;
            this.labelControlManualRetry.Text = Properties.Resources.OfflineReconnect_ManuallyRetry;
            this.simpleButtonTryNow.Text = Properties.Resources.OfflineReconnect_TryNow;
            // Removes the '&' mnemonic marker, so screen readers announce the label text without
            // it.
            this.comboBoxEditInterval.Properties.AccessibleName = this.labelControlManualRetry.Text.Replace("&", string.Empty);

            // Clearing first keeps the list at exactly five items even if this method runs again.
            this.comboBoxEditInterval.Properties.Items.Clear();
            // Each item pairs its minute count (the Key) with display text formatted from that
            // count. ReconnectInterval and LoadValues both depend on this order and these keys.
            this.comboBoxEditInterval.Properties.Items.Add(new KeyValueIntString(1, string.Format(Properties.Resources.OfflineReconnect_Time, 1)));
            this.comboBoxEditInterval.Properties.Items.Add(new KeyValueIntString(5, string.Format(Properties.Resources.OfflineReconnect_Time, 5)));
            this.comboBoxEditInterval.Properties.Items.Add(new KeyValueIntString(15, string.Format(Properties.Resources.OfflineReconnect_Time, 15)));
            this.comboBoxEditInterval.Properties.Items.Add(new KeyValueIntString(30, string.Format(Properties.Resources.OfflineReconnect_Time, 30)));
            this.comboBoxEditInterval.Properties.Items.Add(new KeyValueIntString(60, string.Format(Properties.Resources.OfflineReconnect_Time, 60)));
            // 15 minutes is the default when no stored value matches.
            this.comboBoxEditInterval.SelectedIndex = 2;
        }

        #endregion Private methods

        #region Public properties

        /// <summary>Get selected reconnect interval in milliseconds</summary>
        public int ReconnectInterval
        {
            // Converts the selected key from minutes to milliseconds. For example, 15 becomes 15 *
            // 60 * 1000 = 900,000, and the largest key, 60, gives 3,600,000, which fits in an int.
            // The combo's text editor is disabled, so the selected item is always one of the
            // KeyValueIntString entries.
            get
            {
                /// Minutes to milliseconds
                return ( Convert.ToInt32(((KeyValueIntString)comboBoxEditInterval.SelectedItem).Key) * 60 * 1000 );
            }
        }

        #endregion Public properties

        /// <summary>Button "Set Timer"click event</summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void simpleButtonSetTimer_Click(object sender, EventArgs e)
        {
            // Save settings
            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            // Turns automatic reconnect on and stores the interval in minutes. For example,
            // 900,000 / 60 / 1000 gives 15.
            settings.ReconnectAutomaticEnabled = true;
            settings.ReconnectAutomaticTime = ReconnectInterval / 60 / 1000;
            // The modified settings object is written back through the property setter.
            ConfigDataAccessor.InternalSettings = settings;

            // close dialog
            this.DialogResult = DialogResult.Yes;
            // Yes tells the caller that a timer was set, as distinct from an immediate reconnect
            // (OK).
            this.Close();
        }

        /// <summary>Button "Try now" click event</summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void simpleButtonTryNow_Click(object sender, EventArgs e)
        {
            /// Try to reconnect
            if (DataAccessor.TryReconnectFromOffline())
            {
                /// DB is open
                XtraMessageBox.Show(this, Properties.Resources.OfflineReconnect_DatabaseAvailable_Info, CloudAdminCommon.Common.Names.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Offline mode is switched off only after the reconnect has succeeded and the user
                // has acknowledged the message.
                CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.SwitchOfflineMode(false);

                // close dialog
                this.DialogResult = DialogResult.OK;
                // The dialog stays open when the attempt fails, so the user can retry or set a
                // timer.
                this.Close();
            }
            else
            {
                /// DB is still unavailable
                XtraMessageBox.Show(this, Properties.Resources.OfflineReconnect_DatabaseNotAvailable_Info, CloudAdminCommon.Common.Names.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>Button "Close" click event</summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            // close dialog
            this.DialogResult = DialogResult.Cancel;
            // The designer also gives this button DialogResult.Cancel, so closing reports Cancel
            // either way.
            this.Close();
        }

        #region Visual components fields

        //Fields.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-created controls. Their texts are replaced in LocalizeControls, except the
        /// automatic-retry label, which keeps its designer text.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControlManualRetry;
        private DevExpress.XtraEditors.LabelControl labelControlAutoRetry;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditInterval;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTryNow;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetTimer;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.LabelControl labelControlHowTo;
        #endregion Visual components fields

        #region Visual components methods

         /// <summary>OfflineReconnectDialog - disposing</summary>
        /// <param name="disposing">If true than disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Designer generated code</summary>
        private void InitializeComponent()
        {
            this.labelControlManualRetry = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAutoRetry = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditInterval = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonTryNow = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSetTimer = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlHowTo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInterval.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlManualRetry
            // 
            this.labelControlManualRetry.Location = new System.Drawing.Point(15, 47);
            this.labelControlManualRetry.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlManualRetry.Name = "labelControlManualRetry";
            this.labelControlManualRetry.Size = new System.Drawing.Size(125, 13);
            this.labelControlManualRetry.TabIndex = 1;
            this.labelControlManualRetry.Text = "Manually check availability";
            // 
            // labelControlAutoRetry
            // 
            this.labelControlAutoRetry.Location = new System.Drawing.Point(15, 80);
            this.labelControlAutoRetry.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlAutoRetry.Name = "labelControlAutoRetry";
            this.labelControlAutoRetry.Size = new System.Drawing.Size(109, 13);
            this.labelControlAutoRetry.TabIndex = 2;
            this.labelControlAutoRetry.Text = "Automatic check every";
            // 
            // comboBoxEditInterval
            // 
            this.comboBoxEditInterval.Location = new System.Drawing.Point(175, 78);
            this.comboBoxEditInterval.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditInterval.Name = "comboBoxEditInterval";
            this.comboBoxEditInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditInterval.Size = new System.Drawing.Size(105, 20);
            this.comboBoxEditInterval.TabIndex = 3;
            // 
            // simpleButtonTryNow
            // 
            this.simpleButtonTryNow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButtonTryNow.Location = new System.Drawing.Point(94, 111);
            this.simpleButtonTryNow.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonTryNow.Name = "simpleButtonTryNow";
            this.simpleButtonTryNow.Size = new System.Drawing.Size(105, 23);
            this.simpleButtonTryNow.TabIndex = 5;
            this.simpleButtonTryNow.Text = "Try Now";
            this.simpleButtonTryNow.Click += new System.EventHandler(this.simpleButtonTryNow_Click);
            // 
            // simpleButtonSetTimer
            // 
            this.simpleButtonSetTimer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonSetTimer.Location = new System.Drawing.Point(13, 111);
            this.simpleButtonSetTimer.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonSetTimer.Name = "simpleButtonSetTimer";
            this.simpleButtonSetTimer.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonSetTimer.TabIndex = 4;
            this.simpleButtonSetTimer.Text = "Set Timer";
            this.simpleButtonSetTimer.Click += new System.EventHandler(this.simpleButtonSetTimer_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(205, 111);
            this.simpleButtonClose.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 6;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // labelControlHowTo
            // 
            this.labelControlHowTo.Appearance.FontSizeDelta = 1;
            this.labelControlHowTo.Appearance.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.Question;
            this.labelControlHowTo.Appearance.Options.UseFont = true;
            this.labelControlHowTo.Appearance.Options.UseForeColor = true;
            this.labelControlHowTo.Location = new System.Drawing.Point(15, 15);
            this.labelControlHowTo.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlHowTo.Name = "labelControlHowTo";
            this.labelControlHowTo.Size = new System.Drawing.Size(53, 14);
            this.labelControlHowTo.TabIndex = 0;
            this.labelControlHowTo.Text = "How to...";
            // 
            // OfflineReconnectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 151);
            this.Controls.Add(this.labelControlHowTo);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.simpleButtonSetTimer);
            this.Controls.Add(this.simpleButtonTryNow);
            this.Controls.Add(this.comboBoxEditInterval);
            this.Controls.Add(this.labelControlAutoRetry);
            this.Controls.Add(this.labelControlManualRetry);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OfflineReconnectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Offline Mode";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInterval.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Visual components methods
    }
}
