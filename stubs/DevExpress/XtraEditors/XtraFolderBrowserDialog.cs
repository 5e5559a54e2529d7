// Stands in for DevExpress.XtraEditors.XtraFolderBrowserDialog (DevExpress WinForms): a skinned folder picker.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Asks for a folder, through the Windows Forms FolderBrowserDialog.
    /// </summary>
    public class XtraFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog m_Dialog = new FolderBrowserDialog();

        public XtraFolderBrowserDialog()
        {
        }

        public XtraFolderBrowserDialog(IContainer container)
        {
            container.Add(this);
        }

        public string SelectedPath { get { return m_Dialog.SelectedPath; } set { m_Dialog.SelectedPath = value; } }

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
