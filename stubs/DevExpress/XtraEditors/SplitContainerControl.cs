// Stands in for DevExpress.XtraEditors.SplitContainerControl (DevExpress WinForms): two panels with a splitter.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Two panels side by side with a movable splitter between them; SplitterPosition is the width of Panel1.
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly Splitter m_Splitter = new Splitter();

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Panel1.Dock = DockStyle.Left;
            Panel1.Width = 100;
            m_Splitter.Dock = DockStyle.Left;
            Panel2.Dock = DockStyle.Fill;
            // Docking takes the controls in reverse order: the fill panel first, then splitter and left panel.
            Controls.Add(Panel2);
            Controls.Add(m_Splitter);
            Controls.Add(Panel1);
        }

        public SplitGroupPanel Panel1 { get; }

        public SplitGroupPanel Panel2 { get; }

        public int SplitterPosition
        {
            get { return Panel1.Width; }
            set { Panel1.Width = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
