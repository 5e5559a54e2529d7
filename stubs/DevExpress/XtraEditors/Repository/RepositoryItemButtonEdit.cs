// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (DevExpress WinForms): the settings of a ButtonEdit.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a ButtonEdit: its buttons, whether its text can be typed, and the ButtonClick event
    /// raised for clicks in any editor made from it.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles m_TextEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get; }

        public TextEditStyles TextEditStyle
        {
            get { return m_TextEditStyle; }
            set { m_TextEditStyle = value; OnPropertiesChanged(); }
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ButtonEdit();
        }

        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(editor, e);
        }
    }
}
