// Stands in for DevExpress.Utils.ToolTipController (DevExpress WinForms): shows tooltips for the objects of controls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Shows tooltips over the controls attached to it: on each mouse move it raises GetActiveObjectInfo and shows
    /// the returned Info (title and text) until the mouse reaches another object.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip m_ToolTip = new ToolTip();
        private object m_ShownObject;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public bool Rounded { get; set; }

        public ToolTipType ToolTipType { get; set; }

        /// <summary>Lets this controller show the tooltips of a control.</summary>
        public void Attach(Control control)
        {
            control.MouseMove += Control_MouseMove;
            control.MouseLeave += Control_MouseLeave;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            ToolTipControlInfo info = args.Info;
            if (info == null)
            {
                Control_MouseLeave(sender, e);
                return;
            }
            if (Equals(info.Object, m_ShownObject))
            {
                return;
            }
            m_ShownObject = info.Object;
            m_ToolTip.ToolTipTitle = info.Title ?? string.Empty;
            m_ToolTip.Show(info.Text, control, new Point(e.X + 16, e.Y + 16));
        }

        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            if (m_ShownObject != null)
            {
                m_ShownObject = null;
                m_ToolTip.Hide((Control)sender);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
