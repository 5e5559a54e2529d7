// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup (DevExpress WinForms): the settings of a RadioGroup.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a RadioGroup: its options and the number of columns they are laid out in.
    /// </summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int m_Columns;

        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public RadioGroupItemCollection Items { get; }

        /// <summary>Number of columns (0: all options in one row).</summary>
        public int Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; OnPropertiesChanged(); }
        }

        public RadioGroupItemsLayout ItemsLayout { get; set; }

        public RadioItemVertAlignment ItemVertAlignment { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new RadioGroup();
        }
    }
}
