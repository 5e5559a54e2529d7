using System.Windows.Forms;
using DevExpress.Utils.Layout;

namespace PlugInVNC.Controls
{
    partial class ResourcesPropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.comboBoxEditCursorShape = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCursor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelLocalCursorShape = new DevExpress.XtraEditors.LabelControl();
            this.labelCursor = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSwapMouseButtons = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditButtonMouseEmulation = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditClipboard = new DevExpress.XtraEditors.CheckEdit();
            this.labelMouse = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCursorShape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCursor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSwapMouseButtons.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditButtonMouseEmulation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditClipboard.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 28.6F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 76.4F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.comboBoxEditCursorShape);
            this.tablePanel1.Controls.Add(this.comboBoxEditCursor);
            this.tablePanel1.Controls.Add(this.labelLocalCursorShape);
            this.tablePanel1.Controls.Add(this.labelCursor);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEditSwapMouseButtons);
            this.tablePanel1.Controls.Add(this.checkEditButtonMouseEmulation);
            this.tablePanel1.Controls.Add(this.checkEditClipboard);
            this.tablePanel1.Controls.Add(this.labelMouse);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(680, 326);
            this.tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditCursorShape
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCursorShape, 2);
            this.comboBoxEditCursorShape.Location = new System.Drawing.Point(199, 173);
            this.comboBoxEditCursorShape.Name = "comboBoxEditCursorShape";
            this.comboBoxEditCursorShape.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCursorShape.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCursorShape, 6);
            this.comboBoxEditCursorShape.Size = new System.Drawing.Size(454, 20);
            this.comboBoxEditCursorShape.TabIndex = 13;
            // 
            // comboBoxEditCursor
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCursor, 2);
            this.comboBoxEditCursor.Location = new System.Drawing.Point(199, 147);
            this.comboBoxEditCursor.Name = "comboBoxEditCursor";
            this.comboBoxEditCursor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCursor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCursor, 5);
            this.comboBoxEditCursor.Size = new System.Drawing.Size(454, 20);
            this.comboBoxEditCursor.TabIndex = 10;
            // 
            // labelLocalCursorShape
            // 
            this.tablePanel1.SetColumn(this.labelLocalCursorShape, 1);
            this.labelLocalCursorShape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLocalCursorShape.Location = new System.Drawing.Point(27, 173);
            this.labelLocalCursorShape.Name = "labelLocalCursorShape";
            this.tablePanel1.SetRow(this.labelLocalCursorShape, 6);
            this.labelLocalCursorShape.Size = new System.Drawing.Size(166, 20);
            this.labelLocalCursorShape.TabIndex = 12;
            this.labelLocalCursorShape.Text = "Local cursor shape:";
            // 
            // labelCursor
            // 
            this.tablePanel1.SetColumn(this.labelCursor, 1);
            this.labelCursor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCursor.Location = new System.Drawing.Point(27, 147);
            this.labelCursor.Name = "labelCursor";
            this.tablePanel1.SetRow(this.labelCursor, 5);
            this.labelCursor.Size = new System.Drawing.Size(166, 20);
            this.labelCursor.TabIndex = 9;
            this.labelCursor.Text = "Cursor";
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 173);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 6);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 11;
            this.checkEdit8.Tag = "MultiEdit:VncLocalCursor";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 147);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 5);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 8;
            this.checkEdit7.Tag = "MultiEdit:VncCursor";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 121);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 4);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 6;
            this.checkEdit6.Tag = "MultiEdit:VncSwapMouse";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 95);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 3);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 4;
            this.checkEdit5.Tag = "MultiEdit:Vnc3MouseButtons";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 36);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 1);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 1;
            this.checkEdit4.Tag = "MultiEdit:VncClipboard";
            this.checkEdit4.Visible = false;
            // 
            // checkEditSwapMouseButtons
            // 
            this.tablePanel1.SetColumn(this.checkEditSwapMouseButtons, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSwapMouseButtons, 2);
            this.checkEditSwapMouseButtons.Location = new System.Drawing.Point(27, 121);
            this.checkEditSwapMouseButtons.Name = "checkEditSwapMouseButtons";
            this.checkEditSwapMouseButtons.Properties.Caption = "Swap mouse buttons 2 and 3";
            this.tablePanel1.SetRow(this.checkEditSwapMouseButtons, 4);
            this.checkEditSwapMouseButtons.Size = new System.Drawing.Size(626, 20);
            this.checkEditSwapMouseButtons.TabIndex = 7;
            // 
            // checkEditButtonMouseEmulation
            // 
            this.tablePanel1.SetColumn(this.checkEditButtonMouseEmulation, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditButtonMouseEmulation, 2);
            this.checkEditButtonMouseEmulation.Location = new System.Drawing.Point(27, 95);
            this.checkEditButtonMouseEmulation.Name = "checkEditButtonMouseEmulation";
            this.checkEditButtonMouseEmulation.Properties.Caption = "3-button mouse emulation";
            this.tablePanel1.SetRow(this.checkEditButtonMouseEmulation, 3);
            this.checkEditButtonMouseEmulation.Size = new System.Drawing.Size(626, 20);
            this.checkEditButtonMouseEmulation.TabIndex = 5;
            // 
            // checkEditClipboard
            // 
            this.tablePanel1.SetColumn(this.checkEditClipboard, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditClipboard, 2);
            this.checkEditClipboard.Location = new System.Drawing.Point(27, 36);
            this.checkEditClipboard.Name = "checkEditClipboard";
            this.checkEditClipboard.Properties.Caption = "Clipboard";
            this.tablePanel1.SetRow(this.checkEditClipboard, 1);
            this.checkEditClipboard.Size = new System.Drawing.Size(626, 20);
            this.checkEditClipboard.TabIndex = 2;
            // 
            // labelMouse
            // 
            this.labelMouse.Appearance.FontSizeDelta = 1;
            this.labelMouse.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelMouse.Appearance.Options.UseFont = true;
            this.labelMouse.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelMouse, 0);
            this.tablePanel1.SetColumnSpan(this.labelMouse, 3);
            this.labelMouse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMouse.Location = new System.Drawing.Point(3, 62);
            this.labelMouse.Name = "labelMouse";
            this.tablePanel1.SetRow(this.labelMouse, 2);
            this.labelMouse.Size = new System.Drawing.Size(650, 27);
            this.labelMouse.TabIndex = 3;
            this.labelMouse.Text = "Mouse";
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 3);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(650, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // ResourcesPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ResourcesPropertiesControl";
            this.Size = new System.Drawing.Size(680, 326);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCursorShape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCursor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSwapMouseButtons.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditButtonMouseEmulation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditClipboard.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TablePanel tablePanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditClipboard;
        private DevExpress.XtraEditors.LabelControl labelMouse;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCursorShape;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCursor;
        private DevExpress.XtraEditors.LabelControl labelLocalCursorShape;
        private DevExpress.XtraEditors.LabelControl labelCursor;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEditSwapMouseButtons;
        private DevExpress.XtraEditors.CheckEdit checkEditButtonMouseEmulation;
    }
}
