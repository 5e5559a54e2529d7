using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of a layout item (NodeRolePropertyIds.Layout_General): the layout keeps the
    /// main window's bar and docking layout and its open sessions. A new layout takes the window
    /// as it is now; the button takes it again. Properties is a LayoutProperties.
    /// </summary>
    public class LayoutPropertiesControl : XtraUserControl, IPropertiesControl
    {
        private LayoutProperties m_Layout = new LayoutProperties();
        private readonly SimpleButton m_TakeCurrent = new SimpleButton();

        public LayoutPropertiesControl()
        {
            LabelControl label = new LabelControl();
            label.Text = "The layout keeps the panels and sessions of the main window.";
            label.Location = new Point(12, 15);
            m_TakeCurrent.Text = "Save current layout";
            m_TakeCurrent.SetBounds(12, 40, 200, 23);
            m_TakeCurrent.Click += (s, e) => TakeCurrentLayout();
            Controls.Add(label);
            Controls.Add(m_TakeCurrent);
            Size = new Size(432, 80);
        }

        public object Properties
        {
            get { return m_Layout; }
            set
            {
                m_Layout = value as LayoutProperties;
                if (m_Layout == null || string.IsNullOrEmpty(m_Layout.BarLayout))
                    TakeCurrentLayout();
            }
        }

        public bool ReadOnly
        {
            set { m_TakeCurrent.Enabled = !value; }
        }

        private void TakeCurrentLayout()
        {
            m_Layout = new LayoutProperties();
            m_Layout.BarLayout = DesktopAccessor.DesktopInterface.SaveBarLayoutToXml();
            m_Layout.RestoreConnections = ConnectionManagerAccessor.ConnectionManager.GetRestoreConnectionExtAppOptions();
        }
    }
}
