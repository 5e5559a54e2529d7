/*
 * Shows a modal dialog that collects one of two inputs, chosen by the constructor flag. The first
 * is an account description pasted as Base64 text holding an XML-serialized AccountInfo. The
 * second is a username typed or picked from a list loaded from the database. The constructor hides
 * the input that is not in use, sets the texts for the chosen mode and hooks TextChanged on both
 * editors so the OK button stays enabled only while the visible input has text. After the dialog
 * closes, the caller reads AccountInfo or Username to match the mode. F1 and the title-bar help
 * button both open the same help topic.
 */
using SharpAvi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CloudAdminCommon;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Access;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;


namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Both input editors are placed at the same location (11, 49), so the constructor must hide
    /// one of them or they would overlap.
    /// </summary>
    public class DialogLocalAccountInfo : DevExpress.XtraEditors.XtraForm
    {
        // True if local Windows account information is captured; False if username is captured
        private bool m_LocalWindowsAccount;

        #region Public Methods

        /// <summary>
        /// The text is decoded again on every read and nothing is cached. Text that is not valid
        /// Base64, or that does not deserialize as an AccountInfo document, yields null instead of
        /// an exception.
        /// </summary>
        public AccountInfo AccountInfo
        {
            get
            {
                AccountInfo retValue = null;

                string accountb64 = textEditUserInfo.Text;
                MemoryStream ms = null;
                try
                {
                    // Get account information from string
                    ms = new MemoryStream(Convert.FromBase64String(accountb64));
                    // A new serializer is built for each read, so nothing is shared between calls.
                    XmlSerializer xs = new XmlSerializer(typeof(AccountInfo));
                    retValue = (AccountInfo)xs.Deserialize(ms);
                }
                catch (Exception)
                {
                    // Every exception is swallowed, including format errors from the Base64 decode
                    // and errors from Deserialize, so null is the only failure signal to the
                    // caller.
                    retValue = null;
                }
                finally
                {
                    // Runs on both success and failure, so the stream is closed even when decoding
                    // throws partway through.
                    if (ms != null)
                        ms.Close();

                    ms = null;
                }
                return retValue;

            }
        }

        /// <summary>
        /// Returns the editor text rather than the selected list item, so a name typed by hand is
        /// returned too. In account mode the combo is hidden and this simply returns whatever text
        /// it holds.
        /// </summary>
        public string Username
        {
            get
            {
                return comboBoxEditExistingUsers.Text;
            }
        }

        #endregion Public Methods

        #region Constructors

        /// <summary>Constructor of class </summary>
        /// <param name="localWindowsAccount">True if local Windows account information is captured; False if username is captured</param>
        public DialogLocalAccountInfo(bool localWindowsAccount)
        {
            // GUI initialize
            InitializeComponent();

            // Remember if we want local Windows account information; if not we want username
            m_LocalWindowsAccount = localWindowsAccount;

            // Localize/customize the dialog
            labelControl1.ImageOptions.SvgImageSize = new Size(24, 24);
            labelControl1.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Information;
            this.simpleButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            this.simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.PersonGrey;
            // Only one branch runs, so the title, the info text and the visible editor are fixed
            // for the life of the dialog.
            if (m_LocalWindowsAccount)
            {
                this.Text = Properties.Resources.DialogLocalAccountInfo_Title;
                this.labelControl1.Text = Properties.Resources.DialogLocalAccountInfo_Info;

                // Local Windows Account info - hide combo box for existing usernames
                comboBoxEditExistingUsers.Visible = false;
            }
            else
            {
                this.Text = Properties.Resources.DialogLocalAccountInfo_UsernameTitle;
                this.labelControl1.Text = Properties.Resources.DialogLocalAccountInfo_UsernameInfo;

                // Capture username - hide texbox with windows account data and populate combo box with existing users
                textEditUserInfo.Visible = false;
                // Clearing first means the list holds only the names returned by the query below.
                comboBoxEditExistingUsers.Properties.Items.Clear();

                // Get list of users from DB
                List<string> usernames = DataAccessor.UserGetSingleUsernames();
                // If the query returns null, the list stays empty, but the user can still type a
                // name into the combo.
                if (usernames != null)
                {
                    // Fill combo box by values
                    foreach (string name in usernames)
                    {
                        comboBoxEditExistingUsers.Properties.Items.Add(name);
                    }
                    // Leaving no item preselected keeps the text empty, so OK stays disabled until
                    // the user picks or types a name.
                    comboBoxEditExistingUsers.SelectedIndex = -1;
                }
            }

            // Help handlers
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DialogLocalAccountInfo_HelpButtonClicked);
            // F1 is routed to the same handler as the help button so both open one topic.
            this.HelpRequested += new HelpEventHandler(DialogLocalAccountInfo_HelpRequested);

            // Event handlers for the combo edit
            comboBoxEditExistingUsers.TextChanged += new EventHandler(comboBoxExistingUsers_TextChanged);

            // Event handlers for text edit
            textEditUserInfo.TextChanged += new EventHandler(textBoxUserInfo_TextChanged);

            // Activate
            CustomizeOkButton();
        }
        #endregion Constructors

        /// <summary>Text box user info text change event</summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Event arguments</param>
        private void textBoxUserInfo_TextChanged(object sender, EventArgs e)
        {
            // Re-checks the OK state on every keystroke in the account text box.
            CustomizeOkButton();
        }

        /// <summary>Combo box existing users text change event</summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxExistingUsers_TextChanged(object sender, EventArgs e)
        {
            // Also fires when a list item is picked, because selecting an item changes the Text.
            CustomizeOkButton();
        }

        /// <summary>Customize ok button</summary>
        private void CustomizeOkButton()
        {
            // Enable only if the visible input is not empty
            if (m_LocalWindowsAccount)
            {
                // Only the length is checked. Any non-empty text enables OK, even text that
                // AccountInfo will later decode to null.
                simpleButtonOK.Enabled = textEditUserInfo.Text.Length > 0;
            }
            else
            {
                simpleButtonOK.Enabled = comboBoxEditExistingUsers.Text.Length > 0;
            }
        }

        #region Help
        /// <summary>
        /// Passes null event args, which is why the handler below checks e before setting Cancel.
        /// </summary>
        private void DialogLocalAccountInfo_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Call help
            DialogLocalAccountInfo_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Setting Cancel stops WinForms from entering its own context-help cursor mode after the
        /// topic is opened.
        /// </summary>
        private void DialogLocalAccountInfo_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //  Call context specific help
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.LocalAccountInfo);

            // Avoid events to follow
            if (e != null)
                e.Cancel = true;
        }
        #endregion Help

        #region GUI-controls

        /// <summary>DialogLocalAccountInfo - disposing</summary>
        /// <param name="disposing">If true than disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Designer generated code</summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditExistingUsers = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditUserInfo = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditExistingUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.TopLeft;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(385, 31);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "labelControl1";
            // 
            // comboBoxEditExistingUsers
            // 
            this.comboBoxEditExistingUsers.Location = new System.Drawing.Point(11, 49);
            this.comboBoxEditExistingUsers.Name = "comboBoxEditExistingUsers";
            this.comboBoxEditExistingUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditExistingUsers.Size = new System.Drawing.Size(386, 20);
            this.comboBoxEditExistingUsers.TabIndex = 6;
            // 
            // textEditUserInfo
            // 
            this.textEditUserInfo.Location = new System.Drawing.Point(11, 49);
            this.textEditUserInfo.Name = "textEditUserInfo";
            this.textEditUserInfo.Size = new System.Drawing.Size(386, 20);
            this.textEditUserInfo.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(241, 77);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 8;
            this.simpleButtonOK.Text = "OK";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(322, 77);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 9;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // DialogLocalAccountInfo
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(406, 109);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.textEditUserInfo);
            this.Controls.Add(this.comboBoxEditExistingUsers);
            this.Controls.Add(this.labelControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogLocalAccountInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DialogLocalAccountInfo";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditExistingUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserInfo.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion GUI-controls

        #region Fields

        /// <summary>
        /// Container for designer-managed components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditExistingUsers;
        private DevExpress.XtraEditors.TextEdit textEditUserInfo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        #endregion Fields
    }
}
