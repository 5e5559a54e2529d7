// Stands in for DevExpress.XtraEditors.XtraOpenFileDialog (DevExpress WinForms): a skinned open-file dialog.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Asks for files to open, through the Windows Forms OpenFileDialog.
    /// </summary>
    public class XtraOpenFileDialog : Component
    {
        private readonly OpenFileDialog m_Dialog = new OpenFileDialog();

        public XtraOpenFileDialog()
        {
        }

        public XtraOpenFileDialog(IContainer container)
        {
            container.Add(this);
        }

        public string DefaultExt { get { return m_Dialog.DefaultExt; } set { m_Dialog.DefaultExt = value; } }

        public string FileName { get { return m_Dialog.FileName; } set { m_Dialog.FileName = value; } }

        public string[] FileNames => m_Dialog.FileNames;

        public string Filter { get { return m_Dialog.Filter; } set { m_Dialog.Filter = value; } }

        public string InitialDirectory { get { return m_Dialog.InitialDirectory; } set { m_Dialog.InitialDirectory = value; } }

        public bool Multiselect { get { return m_Dialog.Multiselect; } set { m_Dialog.Multiselect = value; } }

        public bool RestoreDirectory { get { return m_Dialog.RestoreDirectory; } set { m_Dialog.RestoreDirectory = value; } }

        public string Title { get { return m_Dialog.Title; } set { m_Dialog.Title = value; } }

        public DialogResult ShowDialog()
        {
            return m_Dialog.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return m_Dialog.ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
