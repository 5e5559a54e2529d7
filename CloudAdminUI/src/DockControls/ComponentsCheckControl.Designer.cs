using System.Windows.Forms;

namespace CloudAdminUI.DockControls
{
    partial class ComponentsCheckControl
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
            tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            panel3 = new Panel();
            simpleButtonExecuteCheck = new DevExpress.XtraEditors.SimpleButton();
            panel2 = new Panel();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // tablePanel1
            // 
            tablePanel1.AlwaysScrollActiveControlIntoView = false;
            tablePanel1.AutoScroll = true;
            tablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tablePanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 70F) });
            tablePanel1.Dock = DockStyle.Top;
            tablePanel1.Location = new System.Drawing.Point(0, 60);
            tablePanel1.Margin = new Padding(2);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            tablePanel1.ShowGrid = DevExpress.Utils.DefaultBoolean.True;
            tablePanel1.Size = new System.Drawing.Size(1041, 100);
            tablePanel1.TabIndex = 2;
            // 
            // panel3
            // 
            panel3.Controls.Add(simpleButtonExecuteCheck);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1041, 60);
            panel3.TabIndex = 3;
            // 
            // simpleButtonExecuteCheck
            // 
            simpleButtonExecuteCheck.Location = new System.Drawing.Point(14, 18);
            simpleButtonExecuteCheck.Margin = new Padding(2);
            simpleButtonExecuteCheck.Name = "simpleButtonExecuteCheck";
            simpleButtonExecuteCheck.Size = new System.Drawing.Size(139, 22);
            simpleButtonExecuteCheck.TabIndex = 3;
            simpleButtonExecuteCheck.Text = "Execute check";
            simpleButtonExecuteCheck.Click += simpleButtonExecuteCheck_Click;
            //
            // panel2
            //
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 160);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1041, 55);
            panel2.TabIndex = 0;
            // 
            // ComponentsCheckControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(tablePanel1);
            Controls.Add(panel2);
            Controls.Add(panel3);
            Name = "ComponentsCheckControl";
            Size = new System.Drawing.Size(1041, 215);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            panel3.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Panel panel2;
        private Panel panel3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExecuteCheck;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
    }
}
