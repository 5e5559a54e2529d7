/*
 * A WinForms panel that edits a key file's filename, passphrase, private key and public key.
 * Assigning Properties clones the incoming object twice: one clone is kept as the loaded original
 * and fills the editors, the other is the working copy. Every control's LostFocus, and every read
 * of Properties, copies all four editor texts into that working copy. ReadOnly disables the field
 * labels and editors, and loading reapplies that state. The file button opens a dialog for .ppk
 * files and puts the chosen path in the file editor.
 */
using CloudAdminAPI;
using CloudAdminAPI.Interfaces;

using DevExpress.XtraEditors;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PlugInSSHTelnet.DataObjects;
using PlugInSSHTelnet.Properties;

namespace PlugInSSHTelnet.Controls
{
    /// <summary>
    /// Shows and provides KeyFileProperties
    /// </summary>
    public class KeyFilePropertiesControl : System.Windows.Forms.UserControl, IPropertiesControl
    {
        #region private members
        /// <summary>
        /// Working copy that editor text is written into; null until the Properties setter runs or
        /// GetProperties first creates it, and the getter hands out this same instance.
        /// </summary>
        private KeyFileProperties m_Properties;
        /// <summary>
        /// Clone of the last assigned object, written only by the Properties setter and used there
        /// to fill the editors and to make m_Properties.
        /// </summary>
        private KeyFileProperties m_OrgProperties;
        /// <summary>
        /// Defaults to false, so the editors stay enabled until ReadOnly is set to true.
        /// </summary>
        private bool m_ReadOnly;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private LabelControl labelControlGeneral;
        private MemoEdit memoEditPrivateKey;
        private LabelControl labelControlPrivateKey;
        private MemoEdit memoEditPublicKey;
        private LabelControl labelControlPublicKey;
        private TextEdit textEditPassphrase;
        private LabelControl labelControlPassphrase;
        private ButtonEdit buttonEdit1;
        private ButtonEdit buttonEditFile;
        private LabelControl labelControlFile;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public KeyFilePropertiesControl()
        {
            //
            // Windows-Form-Designer Unterstützung
            //
            InitializeComponent();
            // Must run after InitializeComponent, which sets the designer's default captions this
            // replaces.
            LocalizeControls();

            // The file button's click is wired here in code, not in the designer section, so it
            // sits next to the handler it uses.
            buttonEditFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ButtonEditFile_ButtonClick);
            // Must come after InitializeComponent; controls added later get no handler.
            RegisterFocusLostHandlers(Controls);
        }

        private void ButtonEditFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the ellipsis button opens the dialog; other button kinds are ignored.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                // The using block disposes the dialog once ShowDialog has returned, whichever
                // result it gives.
                using (var openFileDialog = new XtraOpenFileDialog())
                {
                    // Puts the process's current directory back after the dialog closes, so
                    // browsing does not change relative path resolution elsewhere.
                    openFileDialog.RestoreDirectory = true;
                    // Display text and pattern, so only .ppk files are listed.
                    openFileDialog.Filter = "*.ppk|*.ppk";
                    // Cancel or close leaves the file editor's text as it was.
                    if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The picked path reaches m_Properties on the next focus loss or read of
                        // Properties.
                        buttonEditFile.Text = openFileDialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, children before parent, so every control present
        /// after InitializeComponent, labels and the table panel included, copies the editor values
        /// when it loses focus.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            // Each call adds one more handler per control, so calling this a second time would
            // make every focus loss copy the values twice.
            foreach (Control control in controls)
            {
                // Rekursiver Aufruf für Kinder
                RegisterFocusLostHandlers(control.Controls);

                // Handler registrieren
                control.LostFocus += new EventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// Any focus loss copies all four fields, not just the one that changed.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        /// <summary>
        /// Replaces only the five label captions; the editors keep their designer settings.
        /// </summary>
        private void LocalizeControls()
        {
            labelControlGeneral.Text = Resources.Properties_General_Caption;

            labelControlFile.Text = Resources.Properties_Filename;
            labelControlPassphrase.Text = Resources.Properties_Passphrase;
            labelControlPrivateKey.Text = Resources.Properties_PrivateKey;
            labelControlPublicKey.Text = Resources.Properties_PublicKey;
        }

        /// <summary>
        /// Setting Text here raises no LostFocus, so m_Properties is not touched; the setter builds
        /// it separately from the same original.
        /// </summary>
        private void SetProperties(KeyFileProperties props)
        {
            buttonEditFile.Text = props.Filename;
            textEditPassphrase.Text = props.Passphrase;
            memoEditPrivateKey.Text = props.PrivateKey;
            memoEditPublicKey.Text = props.PublicKey;

            // Reapplies the read-only state after loading, so loading properties never re-enables
            // a read-only panel.
            CustomizeControls();
        }

        /// <summary>
        /// Creates an empty KeyFileProperties when nothing was assigned yet, for example when
        /// Properties is read or a control loses focus before the first assignment.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new KeyFileProperties();
            }

            // All four fields are overwritten unconditionally, so clearing an editor stores its
            // empty text and drops the loaded value.
            m_Properties.Filename = buttonEditFile.Text;
            m_Properties.Passphrase = textEditPassphrase.Text;
            m_Properties.PrivateKey = memoEditPrivateKey.Text;
            m_Properties.PublicKey = memoEditPublicKey.Text;
        }

        #region IPropertiesControl Member

        /// <summary>
        /// Gets/Sets properties object. Properties have to be of type <see cref="PlugInSSHTelnet.DataObjects.KeyFileProperties">KeyFileProperties</see>
        /// </summary>
        public object Properties
        {
            // The getter returns the m_Properties instance of the current assignment and refreshes it from the
            // editors first, so a caller holding that reference sees later focus-loss edits
            // written into it.
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Only an actual KeyFileProperties is accepted; a string or any other object is
                // treated the same as null.
                if ((value != null) && (value is KeyFileProperties))
                {
                    // The clone keeps the caller's object untouched by edits in the panel; null or
                    // any other type loads an empty KeyFileProperties instead.
                    m_OrgProperties = (KeyFileProperties)((KeyFileProperties)value).Clone();
                }
                else
                {
                    // The fallback still passes through SetProperties below, so the editors are
                    // cleared of any earlier values.
                    m_OrgProperties = new KeyFileProperties();
                }

                // Each assignment gets its own working copy, keeping fields that have no editor
                m_Properties = (KeyFileProperties)m_OrgProperties.Clone();

                // Load new properties
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Set control read only
        /// </summary>
        public bool ReadOnly
        {
            // Write-only: callers cannot read the current mode back, and it takes effect
            // immediately on the existing editors.
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        /// <summary>
        /// Disabled editors cannot take focus, so in read-only mode no focus-loss handler writes
        /// edits.
        /// </summary>
        private void CustomizeControls()
        {
            // Each label is disabled together with its editor so the whole row looks greyed; the
            // General heading is never changed here.
            labelControlFile.Enabled = !m_ReadOnly;
            buttonEditFile.Enabled = !m_ReadOnly;
            labelControlPassphrase.Enabled = !m_ReadOnly;
            textEditPassphrase.Enabled = !m_ReadOnly;

            labelControlPrivateKey.Enabled = !m_ReadOnly;
            memoEditPrivateKey.Enabled = !m_ReadOnly;

            labelControlPublicKey.Enabled = !m_ReadOnly;
            memoEditPublicKey.Enabled = !m_ReadOnly;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call; on the finalizer
            // path managed objects are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base UserControl disposes the child controls, the table panel and its editors
            // included.
            base.Dispose(disposing);
        }

        #region Designer generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.textEditPassphrase = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPassphrase = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditFile = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlFile = new DevExpress.XtraEditors.LabelControl();
            this.memoEditPublicKey = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlPublicKey = new DevExpress.XtraEditors.LabelControl();
            this.memoEditPrivateKey = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlPrivateKey = new DevExpress.XtraEditors.LabelControl();
            this.labelControlGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassphrase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditPublicKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditPrivateKey.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 36.75F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.75F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 63.50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.textEditPassphrase);
            this.tablePanel1.Controls.Add(this.labelControlPassphrase);
            this.tablePanel1.Controls.Add(this.buttonEdit1);
            this.tablePanel1.Controls.Add(this.buttonEditFile);
            this.tablePanel1.Controls.Add(this.labelControlFile);
            this.tablePanel1.Controls.Add(this.memoEditPublicKey);
            this.tablePanel1.Controls.Add(this.labelControlPublicKey);
            this.tablePanel1.Controls.Add(this.memoEditPrivateKey);
            this.tablePanel1.Controls.Add(this.labelControlPrivateKey);
            this.tablePanel1.Controls.Add(this.labelControlGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(576, 318);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditPassphrase
            // 
            this.tablePanel1.SetColumn(this.textEditPassphrase, 2);
            this.tablePanel1.SetColumnSpan(this.textEditPassphrase, 2);
            this.textEditPassphrase.Location = new System.Drawing.Point(152, 62);
            this.textEditPassphrase.Name = "textEditPassphrase";
            this.textEditPassphrase.Properties.UseSystemPasswordChar = true;
            this.tablePanel1.SetRow(this.textEditPassphrase, 2);
            this.textEditPassphrase.Size = new System.Drawing.Size(397, 20);
            this.textEditPassphrase.TabIndex = 9;
            // 
            // labelControlPassphrase
            // 
            this.tablePanel1.SetColumn(this.labelControlPassphrase, 1);
            this.labelControlPassphrase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPassphrase.Location = new System.Drawing.Point(27, 62);
            this.labelControlPassphrase.Name = "labelControlPassphrase";
            this.tablePanel1.SetRow(this.labelControlPassphrase, 2);
            this.labelControlPassphrase.Size = new System.Drawing.Size(119, 20);
            this.labelControlPassphrase.TabIndex = 8;
            this.labelControlPassphrase.Text = "Passphrase";
            // 
            // buttonEdit1
            // 
            this.tablePanel1.SetColumn(this.buttonEdit1, 1);
            this.buttonEdit1.Location = new System.Drawing.Point(27, 62);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEdit1, 2);
            this.buttonEdit1.Size = new System.Drawing.Size(119, 20);
            this.buttonEdit1.TabIndex = 7;
            // 
            // buttonEditFile
            // 
            this.tablePanel1.SetColumn(this.buttonEditFile, 2);
            this.tablePanel1.SetColumnSpan(this.buttonEditFile, 2);
            this.buttonEditFile.Location = new System.Drawing.Point(152, 36);
            this.buttonEditFile.Name = "buttonEditFile";
            this.buttonEditFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditFile, 1);
            this.buttonEditFile.Size = new System.Drawing.Size(397, 20);
            this.buttonEditFile.TabIndex = 6;
            // 
            // labelControlFile
            // 
            this.tablePanel1.SetColumn(this.labelControlFile, 1);
            this.labelControlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlFile.Location = new System.Drawing.Point(27, 36);
            this.labelControlFile.Name = "labelControlFile";
            this.tablePanel1.SetRow(this.labelControlFile, 1);
            this.labelControlFile.Size = new System.Drawing.Size(119, 20);
            this.labelControlFile.TabIndex = 5;
            this.labelControlFile.Text = "File";
            // 
            // memoEditPublicKey
            // 
            this.tablePanel1.SetColumn(this.memoEditPublicKey, 2);
            this.tablePanel1.SetColumnSpan(this.memoEditPublicKey, 2);
            this.memoEditPublicKey.Location = new System.Drawing.Point(152, 166);
            this.memoEditPublicKey.Name = "memoEditPublicKey";
            this.tablePanel1.SetRow(this.memoEditPublicKey, 6);
            this.tablePanel1.SetRowSpan(this.memoEditPublicKey, 3);
            this.memoEditPublicKey.Size = new System.Drawing.Size(397, 72);
            this.memoEditPublicKey.TabIndex = 4;
            // 
            // labelControlPublicKey
            // 
            this.tablePanel1.SetColumn(this.labelControlPublicKey, 1);
            this.labelControlPublicKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPublicKey.Location = new System.Drawing.Point(27, 166);
            this.labelControlPublicKey.Name = "labelControlPublicKey";
            this.tablePanel1.SetRow(this.labelControlPublicKey, 6);
            this.labelControlPublicKey.Size = new System.Drawing.Size(119, 20);
            this.labelControlPublicKey.TabIndex = 3;
            this.labelControlPublicKey.Text = "Public Key";
            // 
            // memoEditPrivateKey
            // 
            this.tablePanel1.SetColumn(this.memoEditPrivateKey, 2);
            this.tablePanel1.SetColumnSpan(this.memoEditPrivateKey, 2);
            this.memoEditPrivateKey.Location = new System.Drawing.Point(152, 88);
            this.memoEditPrivateKey.Name = "memoEditPrivateKey";
            this.tablePanel1.SetRow(this.memoEditPrivateKey, 3);
            this.tablePanel1.SetRowSpan(this.memoEditPrivateKey, 3);
            this.memoEditPrivateKey.Size = new System.Drawing.Size(397, 72);
            this.memoEditPrivateKey.TabIndex = 2;
            // 
            // labelControlPrivateKey
            // 
            this.tablePanel1.SetColumn(this.labelControlPrivateKey, 1);
            this.labelControlPrivateKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPrivateKey.Location = new System.Drawing.Point(27, 88);
            this.labelControlPrivateKey.Name = "labelControlPrivateKey";
            this.tablePanel1.SetRow(this.labelControlPrivateKey, 3);
            this.labelControlPrivateKey.Size = new System.Drawing.Size(119, 20);
            this.labelControlPrivateKey.TabIndex = 1;
            this.labelControlPrivateKey.Text = "Private Key";
            // 
            // labelControlGeneral
            // 
            this.labelControlGeneral.Appearance.FontSizeDelta = 1;
            this.labelControlGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlGeneral.Appearance.Options.UseFont = true;
            this.labelControlGeneral.Appearance.Options.UseForeColor = true;
            this.labelControlGeneral.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tablePanel1.SetColumn(this.labelControlGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlGeneral, 4);
            this.labelControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelControlGeneral.Name = "labelControlGeneral";
            this.tablePanel1.SetRow(this.labelControlGeneral, 0);
            this.labelControlGeneral.Size = new System.Drawing.Size(546, 27);
            this.labelControlGeneral.TabIndex = 0;
            this.labelControlGeneral.Text = "General";
            // 
            // KeyFilePropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Name = "KeyFilePropertiesControl";
            this.Size = new System.Drawing.Size(576, 318);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassphrase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditPublicKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditPrivateKey.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
