// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress WinForms): the settings of a TextEdit.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a TextEdit: mask, password character, null text.
    /// </summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private bool m_UseSystemPasswordChar;

        public RepositoryItemTextEdit()
        {
            MaskSettings = new MaskSettings();
        }

        public MaskSettings MaskSettings { get; }

        public bool UseSystemPasswordChar
        {
            get { return m_UseSystemPasswordChar; }
            set { m_UseSystemPasswordChar = value; OnPropertiesChanged(); }
        }

        public bool BeepOnError { get; set; }

        public string NullText { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }
    }
}
