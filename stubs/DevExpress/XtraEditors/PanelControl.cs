// Stands in for DevExpress.XtraEditors.PanelControl (DevExpress WinForms): a panel with a border.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A panel with a DevExpress border style and an optional background image.
    /// </summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_BorderStyle = BorderStyles.Default;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; base.BorderStyle = XtraControlHelper.ToBorderStyle(value); }
        }

        public Image ContentImage
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
