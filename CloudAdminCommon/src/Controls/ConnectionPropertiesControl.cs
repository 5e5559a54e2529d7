using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of a connection (NodeRolePropertyIds.ConnectionProperties): destination,
    /// protocol, addresses and custom fields. The pre/post applications are kept as loaded;
    /// their own page (ConnectionPrePostAppControl) edits them.
    /// </summary>
    public class ConnectionPropertiesControl : XtraUserControl, IPropertiesControl
    {
        private ConnectionProperties m_Properties = new ConnectionProperties();
        private readonly TextEdit m_Destination = new TextEdit();
        private readonly ImageComboBoxEdit m_Protocol = new ImageComboBoxEdit();
        private readonly TextEdit m_IpAddress = new TextEdit();
        private readonly TextEdit m_MacAddress = new TextEdit();
        private readonly TextEdit m_Url = new TextEdit();
        private readonly TextEdit m_Custom1 = new TextEdit();
        private readonly TextEdit m_Custom2 = new TextEdit();
        private readonly TextEdit m_Custom3 = new TextEdit();

        public ConnectionPropertiesControl()
        {
            PropertiesPageLayout.Row(this, 0, "Destination:", m_Destination);
            PropertiesPageLayout.Row(this, 1, "Protocol:", m_Protocol);
            PropertiesPageLayout.Row(this, 2, "IP address:", m_IpAddress);
            PropertiesPageLayout.Row(this, 3, "MAC address:", m_MacAddress);
            PropertiesPageLayout.Row(this, 4, "URL:", m_Url);
            PropertiesPageLayout.Row(this, 5, "Custom 1:", m_Custom1);
            PropertiesPageLayout.Row(this, 6, "Custom 2:", m_Custom2);
            PropertiesPageLayout.Row(this, 7, "Custom 3:", m_Custom3);
        }

        public object Properties
        {
            get
            {
                m_Properties.Destination = m_Destination.Text;
                if (m_Protocol.EditValue is ConnectionProtocols protocol)
                    m_Properties.Protocol = protocol;
                m_Properties.IpAddress = m_IpAddress.Text;
                m_Properties.MacAddress = m_MacAddress.Text;
                m_Properties.Url = m_Url.Text;
                m_Properties.Custom1 = m_Custom1.Text;
                m_Properties.Custom2 = m_Custom2.Text;
                m_Properties.Custom3 = m_Custom3.Text;
                return m_Properties;
            }
            set
            {
                m_Properties = value as ConnectionProperties ?? new ConnectionProperties();
                PropertiesPageLayout.FillProtocols(m_Protocol);
                m_Destination.Text = m_Properties.Destination;
                m_Protocol.EditValue = m_Properties.Protocol;
                m_IpAddress.Text = m_Properties.IpAddress;
                m_MacAddress.Text = m_Properties.MacAddress;
                m_Url.Text = m_Properties.Url;
                m_Custom1.Text = m_Properties.Custom1;
                m_Custom2.Text = m_Properties.Custom2;
                m_Custom3.Text = m_Properties.Custom3;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
