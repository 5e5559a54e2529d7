/*
 * A property page for the protocol that new connections in a folder get, chosen from a combo box
 * filled by PropertiesPageLayout.FillProtocols. The setter refills the list on every load, then
 * selects the stored protocol. The getter writes the selection back into the same
 * FolderConnectionProperties.
 */
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of a connection folder (NodeRolePropertyIds.FolderConnection): the protocol
    /// new connections in the folder get ("None" for no preset).
    /// </summary>
    public class FolderConnectionControl : XtraUserControl, IPropertiesControl
    {
        private FolderConnectionProperties m_Properties = new FolderConnectionProperties();
        private readonly ImageComboBoxEdit m_Protocol = new ImageComboBoxEdit();

        public FolderConnectionControl()
        {
            PropertiesPageLayout.Row(this, 0, "Protocol of new connections:", m_Protocol);
        }

        public object Properties
        {
            get
            {
                // When nothing is selected, EditValue is not a ConnectionProtocols value, and the
                // loaded protocol is kept.
                if (m_Protocol.EditValue is ConnectionProtocols protocol)
                    m_Properties.Protocol = protocol;
                return m_Properties;
            }
            set
            {
                m_Properties = value as FolderConnectionProperties ?? new FolderConnectionProperties();
                // Filling must come before setting EditValue so the stored protocol matches an
                // item in the list.
                PropertiesPageLayout.FillProtocols(m_Protocol);
                m_Protocol.EditValue = m_Properties.Protocol;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
