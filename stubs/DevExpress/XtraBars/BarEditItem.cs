// Stands in for DevExpress.XtraBars.BarEditItem (DevExpress WinForms): an editor shown in a bar.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// An editor made from Edit (a text editor when Edit is not set), hosted in a bar; its value is the item's EditValue.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private readonly List<BaseEdit> m_Editors = new List<BaseEdit>();
        private object m_EditValue;

        public event EventHandler EditValueChanged;

        public BarEditItem()
        {
        }

        public BarEditItem(BarManager manager, RepositoryItem edit)
        {
            Edit = edit;
            manager?.Items.Add(this);
        }

        public RepositoryItem Edit { get; set; }

        public int EditWidth { get; set; } = 100;

        public bool AutoFillWidth { get; set; }

        public object EditValue
        {
            get { return m_EditValue; }
            set
            {
                if (Equals(m_EditValue, value))
                {
                    return;
                }
                m_EditValue = value;
                foreach (BaseEdit editor in m_Editors)
                {
                    editor.EditValue = value;
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override bool ClickRaisesItemClick => false;

        protected override ToolStripItem CreateViewCore(bool inMenu)
        {
            BaseEdit editor = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = m_EditValue;
            editor.Width = EditWidth;
            editor.EditValueChanged += (sender, e) => EditValue = editor.EditValue;
            editor.Disposed += (sender, e) => m_Editors.Remove(editor);
            m_Editors.Add(editor);
            return new ToolStripControlHost(editor) { AutoSize = false, Width = EditWidth };
        }
    }
}
