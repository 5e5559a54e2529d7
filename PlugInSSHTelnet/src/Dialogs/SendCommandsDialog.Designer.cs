namespace PlugInSSHTelnet.Dialogs
{
    partial class SendCommandsDialog
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkedListBoxControlSessions = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.memoEditCommands = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonSendCommands = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlCommands = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSessions = new DevExpress.XtraEditors.LabelControl();
            this.checkEditCloseAfterSend = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlSessions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCommands.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterSend.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxControlSessions
            // 
            this.checkedListBoxControlSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxControlSessions.DisplayMember = "Title";
            this.checkedListBoxControlSessions.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.checkedListBoxControlSessions.Location = new System.Drawing.Point(374, 29);
            this.checkedListBoxControlSessions.Name = "checkedListBoxControlSessions";
            this.checkedListBoxControlSessions.Size = new System.Drawing.Size(345, 201);
            this.checkedListBoxControlSessions.TabIndex = 3;
            // 
            // memoEditCommands
            // 
            this.memoEditCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.memoEditCommands.Location = new System.Drawing.Point(12, 28);
            this.memoEditCommands.Name = "memoEditCommands";
            this.memoEditCommands.Size = new System.Drawing.Size(356, 202);
            this.memoEditCommands.TabIndex = 1;
            this.memoEditCommands.EditValueChanged += new System.EventHandler(this.memoEditCommands_EditValueChanged);
            // 
            // simpleButtonSendCommands
            // 
            this.simpleButtonSendCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSendCommands.Location = new System.Drawing.Point(12, 260);
            this.simpleButtonSendCommands.Name = "simpleButtonSendCommands";
            this.simpleButtonSendCommands.Size = new System.Drawing.Size(124, 23);
            this.simpleButtonSendCommands.TabIndex = 5;
            this.simpleButtonSendCommands.Text = "Send Commands";
            this.simpleButtonSendCommands.Click += new System.EventHandler(this.simpleButtonSendCommands_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(644, 260);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 6;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // labelControlCommands
            // 
            this.labelControlCommands.Location = new System.Drawing.Point(12, 8);
            this.labelControlCommands.Name = "labelControlCommands";
            this.labelControlCommands.Size = new System.Drawing.Size(52, 13);
            this.labelControlCommands.TabIndex = 0;
            this.labelControlCommands.Text = "Commands";
            // 
            // labelControlSessions
            // 
            this.labelControlSessions.Location = new System.Drawing.Point(374, 8);
            this.labelControlSessions.Name = "labelControlSessions";
            this.labelControlSessions.Size = new System.Drawing.Size(41, 13);
            this.labelControlSessions.TabIndex = 2;
            this.labelControlSessions.Text = "Sessions";
            // 
            // checkEditCloseAfterSend
            // 
            this.checkEditCloseAfterSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditCloseAfterSend.Location = new System.Drawing.Point(12, 234);
            this.checkEditCloseAfterSend.Name = "checkEditCloseAfterSend";
            this.checkEditCloseAfterSend.Properties.Caption = "Close after send";
            this.checkEditCloseAfterSend.Size = new System.Drawing.Size(707, 20);
            this.checkEditCloseAfterSend.TabIndex = 4;
            // 
            // SendCommandsDialog
            // 
            this.AcceptButton = this.simpleButtonSendCommands;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(734, 298);
            this.Controls.Add(this.checkEditCloseAfterSend);
            this.Controls.Add(this.labelControlSessions);
            this.Controls.Add(this.labelControlCommands);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.simpleButtonSendCommands);
            this.Controls.Add(this.memoEditCommands);
            this.Controls.Add(this.checkedListBoxControlSessions);
            this.HelpButton = true;
            this.IconOptions.SvgImage = global::PlugInSSHTelnet.Properties.Resources.Protocol_Ssh;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendCommandsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SendCommandsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlSessions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCommands.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterSend.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlSessions;
        private DevExpress.XtraEditors.MemoEdit memoEditCommands;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSendCommands;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.LabelControl labelControlCommands;
        private DevExpress.XtraEditors.LabelControl labelControlSessions;
        private DevExpress.XtraEditors.CheckEdit checkEditCloseAfterSend;
    }
}
