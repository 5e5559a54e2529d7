// Stands in for DevExpress.Utils.DefaultToolTipController (DevExpress WinForms): tooltip settings of a form's controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Keeps per-control tooltip settings set by designer code (tooltips are plain Windows Forms ones).
    /// </summary>
    public class DefaultToolTipController : Component
    {
        private readonly Dictionary<Control, DefaultBoolean> m_AllowHtmlText = new Dictionary<Control, DefaultBoolean>();

        public DefaultToolTipController()
        {
        }

        public DefaultToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
            m_AllowHtmlText[control] = value;
        }
    }
}
