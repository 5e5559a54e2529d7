using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PlugInSync.Dialogs
{
    /// <summary>
    /// Edits a list of OU distinguished names, one per line. The list is handed in and out as one
    /// string with the entries separated by "||", as the AD sync properties store it.
    /// </summary>
    public class SynchADExcludesDialog : XtraForm
    {
        private const string Separator = "||";

        private readonly MemoEdit memoEditOUs;
        private readonly SimpleButton simpleButtonOK;
        private readonly SimpleButton simpleButtonCancel;

        public SynchADExcludesDialog()
        {
            this.memoEditOUs = new MemoEdit { Dock = DockStyle.Fill };
            this.simpleButtonOK = new SimpleButton { Text = CloudAdminResources.Resources.ButtonOK, DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            this.simpleButtonCancel = new SimpleButton { Text = CloudAdminResources.Resources.ButtonCancel, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
            panelButtons.Controls.Add(this.simpleButtonOK);
            panelButtons.Controls.Add(this.simpleButtonCancel);

            this.Controls.Add(this.memoEditOUs);
            this.Controls.Add(panelButtons);
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// The entries separated by "||"; empty lines and surrounding blanks are dropped.
        /// </summary>
        public string OUList
        {
            get
            {
                string[] lines = this.memoEditOUs.Text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
                string result = string.Empty;
                foreach (string line in lines)
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    if (result.Length > 0)
                    {
                        result += Separator;
                    }
                    result += line.Trim();
                }
                return result;
            }
            set
            {
                string[] entries = (value ?? string.Empty).Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                this.memoEditOUs.Text = string.Join(Environment.NewLine, entries);
            }
        }
    }
}
