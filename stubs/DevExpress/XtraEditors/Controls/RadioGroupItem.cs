// Stands in for DevExpress.XtraEditors.Controls.RadioGroupItem (DevExpress WinForms): one option of a RadioGroup.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// An option of a RadioGroup: the Value the group holds when it is chosen, and its Description.
    /// </summary>
    public class RadioGroupItem
    {
        private bool m_Enabled = true;

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public RadioGroupItem(object value, string description, bool enabled, object tag, string accessibleName)
            : this(value, description)
        {
            m_Enabled = enabled;
            Tag = tag;
            AccessibleName = accessibleName;
        }

        internal System.EventHandler Changed;

        public object Tag { get; set; }

        public string AccessibleName { get; set; }

        public object Value { get; set; }

        public string Description { get; set; }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; Changed?.Invoke(this, System.EventArgs.Empty); }
        }
    }
}
