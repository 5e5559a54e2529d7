/*
 * Provides a base for modal dialogs that show an explanatory text above a checked list, with OK
 * and Cancel at the bottom. Subclasses fill the list with AddEntry, which wraps each value in a
 * private Entry that shows its Text, and after the dialog closes read back the checked or
 * unchecked values with GetValues.
 */
namespace CloudAdminUI.Dialogs
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    /// <summary>
    /// A dialog with an explanation, a list of entries to check or uncheck, and OK/Cancel.
    /// </summary>
    public abstract class CheckListDialogBase : XtraForm
    {
        /// <summary>
        /// A list entry: the object it stands for and the text shown.
        /// </summary>
        private class Entry
        {
            /// <summary>
            /// Kept as object; GetValues casts it back to the type the caller asks for.
            /// </summary>
            public object Value;
            public string Text;

            /// <summary>
            /// Returns Text so the list shows the caption rather than the type name.
            /// </summary>
            public override string ToString()
            {
                return this.Text;
            }
        }

        protected readonly CheckedListBoxControl checkedListBox;
        protected readonly FlowLayoutPanel panelButtons;
        protected readonly SimpleButton simpleButtonOK;
        protected readonly SimpleButton simpleButtonCancel;

        protected CheckListDialogBase(string title, string info)
        {
            this.Text = title;
            // CheckOnClick toggles an entry with a single click instead of first selecting it.
            this.checkedListBox = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };
            LabelControl labelInfo = new LabelControl { Text = info, Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.Vertical, Padding = new Padding(6) };

            this.simpleButtonOK = new SimpleButton { Text = CloudAdminResources.Resources.ButtonOK, DialogResult = DialogResult.OK };
            this.simpleButtonCancel = new SimpleButton { Text = CloudAdminResources.Resources.ButtonCancel, DialogResult = DialogResult.Cancel };
            this.panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up on
            // the right and OK to its left.
            this.panelButtons.Controls.Add(this.simpleButtonCancel);
            this.panelButtons.Controls.Add(this.simpleButtonOK);

            // Docking is laid out in reverse order of adding, so the button panel and label claim
            // bottom and top first and the Fill list takes the space left between them.
            this.Controls.Add(this.checkedListBox);
            this.Controls.Add(labelInfo);
            this.Controls.Add(this.panelButtons);

            this.AcceptButton = this.simpleButtonOK;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new Size(480, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
        }

        protected void AddEntry(object value, string text, bool isChecked)
        {
            // Items.Add returns the new index, used to set the check state of exactly that entry.
            int index = this.checkedListBox.Items.Add(new Entry { Value = value, Text = text });
            this.checkedListBox.SetItemChecked(index, isChecked);
        }

        protected void ClearEntries()
        {
            this.checkedListBox.Items.Clear();
        }

        /// <summary>
        /// The objects of the checked (or unchecked) entries, in list order.
        /// </summary>
        protected List<T> GetValues<T>(bool isChecked)
        {
            List<T> values = new List<T>();
            for (int i = 0; i < this.checkedListBox.Items.Count; i++)
            {
                if (this.checkedListBox.GetItemChecked(i) == isChecked)
                {
                    // The cast throws InvalidCastException if the entry was added with a value of
                    // another type.
                    values.Add((T)((Entry)this.checkedListBox.GetItem(i)).Value);
                }
            }
            return values;
        }
    }
}
