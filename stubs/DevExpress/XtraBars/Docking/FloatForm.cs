// Stands in for DevExpress.XtraBars.Docking.FloatForm (DevExpress WinForms): the window of a floating dock panel.
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// A tool window holding one floating panel; closing it closes the panel.
    /// </summary>
    public class FloatForm : XtraForm
    {
        internal FloatForm(DockPanel panel)
        {
            Panel = panel;
            Text = panel.Text;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public DockPanel Panel { get; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && e.CloseReason == CloseReason.UserClosing && Panel.FloatForm == this)
            {
                e.Cancel = true;
                Panel.Close();
            }
        }
    }
}
