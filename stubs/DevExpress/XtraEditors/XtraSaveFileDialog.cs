// Stands in for DevExpress.XtraEditors.XtraSaveFileDialog (DevExpress WinForms): a skinned save-file dialog.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Asks for a file to save to, through the Windows Forms SaveFileDialog.
    /// </summary>
    public class XtraSaveFileDialog : Component
    {
        private readonly SaveFileDialog m_Dialog = new SaveFileDialog();

        public string DefaultExt { get { return m_Dialog.DefaultExt; } set { m_Dialog.DefaultExt = value; } }

        public string FileName { get { return m_Dialog.FileName; } set { m_Dialog.FileName = value; } }

        public string Filter { get { return m_Dialog.Filter; } set { m_Dialog.Filter = value; } }

        public string InitialDirectory { get { return m_Dialog.InitialDirectory; } set { m_Dialog.InitialDirectory = value; } }

        public bool RestoreDirectory { get { return m_Dialog.RestoreDirectory; } set { m_Dialog.RestoreDirectory = value; } }

        public string Title { get { return m_Dialog.Title; } set { m_Dialog.Title = value; } }

        /// <summary>Whether write access to the chosen file is checked (kept as set; the Windows Forms dialog has no such check).</summary>
        public DefaultBoolean CheckWritePermission { get; set; }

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
