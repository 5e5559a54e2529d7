using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of the external application a connection is opened with
    /// (NodeRolePropertyIds.ExtAppAssignment): an application item and the port.
    /// </summary>
    public class ExtAppAssignmentControl : XtraUserControl, IPropertiesControl
    {
        private ConnectionExtAppProperties m_Properties = new ConnectionExtAppProperties();
        private readonly ImageComboBoxEdit m_Application = new ImageComboBoxEdit();
        private readonly NumericUpDown m_Port = PropertiesPageLayout.Number(0, 65535);

        public ExtAppAssignmentControl()
        {
            PropertiesPageLayout.Row(this, 0, "External application:", m_Application);
            PropertiesPageLayout.Row(this, 1, "Port:", m_Port);
        }

        public object Properties
        {
            get
            {
                m_Properties.ExtAppId = PropertiesPageLayout.ItemId(m_Application);
                m_Properties.Port = (int)m_Port.Value;
                return m_Properties;
            }
            set
            {
                m_Properties = value as ConnectionExtAppProperties ?? new ConnectionExtAppProperties();
                PropertiesPageLayout.FillItems(m_Application, NodeTypeIds.Application);
                m_Application.EditValue = m_Properties.ExtAppId;
                m_Port.Value = m_Properties.Port;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
