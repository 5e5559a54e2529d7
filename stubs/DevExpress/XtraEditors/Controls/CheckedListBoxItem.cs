// Stands in for DevExpress.XtraEditors.Controls.CheckedListBoxItem (DevExpress WinForms): an item of a CheckedListBoxControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// An item of a checked list: its Value, the shown Description and its check state (shown by the list it is in).
    /// </summary>
    public class CheckedListBoxItem
    {
        private CheckState m_CheckState;

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            m_CheckState = checkState;
        }

        public CheckedListBoxItem(object value, bool isChecked)
            : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked)
        {
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public object Tag { get; set; }

        public CheckState CheckState
        {
            get { return m_CheckState; }
            set
            {
                m_CheckState = value;
                Owner?.ShowItemState(this);
            }
        }

        /// <summary>The list showing this item.</summary>
        internal CheckedListBoxControl Owner { get; set; }

        public override string ToString()
        {
            return Description ?? (Value == null ? string.Empty : Value.ToString());
        }
    }
}
