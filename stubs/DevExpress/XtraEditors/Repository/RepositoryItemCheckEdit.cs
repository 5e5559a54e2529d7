// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress WinForms): the settings of a CheckEdit.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a CheckEdit: the caption beside the box.
    /// </summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_Caption = string.Empty;

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public bool AutoWidth { get; set; }

        public HorzAlignment ContentAlignment { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new CheckEdit();
        }
    }
}
