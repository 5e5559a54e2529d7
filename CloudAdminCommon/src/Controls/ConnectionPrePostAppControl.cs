/*
 * A property page for the external applications started before and after a connection, each chosen
 * from a combo box of application items. The setter refills both lists with application items and
 * then selects the stored ids. The getter reads the selected ids back through
 * PropertiesPageLayout.ItemId into the same properties object.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of the applications started before and after a connection
    /// (NodeRolePropertyIds.ConnectionPrePostApp): two external application items.
    /// </summary>
    public class ConnectionPrePostAppControl : XtraUserControl, IPropertiesControl
    {
        private ConnectionPrePostAppProperties m_Properties = new ConnectionPrePostAppProperties();
        private readonly ImageComboBoxEdit m_PreStartApp = new ImageComboBoxEdit();
        private readonly ImageComboBoxEdit m_PostStartApp = new ImageComboBoxEdit();

        public ConnectionPrePostAppControl()
        {
            PropertiesPageLayout.Row(this, 0, "Before the connection:", m_PreStartApp);
            PropertiesPageLayout.Row(this, 1, "After the connection:", m_PostStartApp);
        }

        public object Properties
        {
            get
            {
                m_Properties.PreStartAppId = PropertiesPageLayout.ItemId(m_PreStartApp);
                m_Properties.PostStartAppId = PropertiesPageLayout.ItemId(m_PostStartApp);
                return m_Properties;
            }
            set
            {
                // A null or wrongly typed value gives empty properties, so the getter never
                // returns null.
                m_Properties = value as ConnectionPrePostAppProperties ?? new ConnectionPrePostAppProperties();
                // The lists are filled on every load, before EditValue is assigned, so the stored
                // ids are matched against the current application items.
                PropertiesPageLayout.FillItems(m_PreStartApp, NodeTypeIds.Application);
                PropertiesPageLayout.FillItems(m_PostStartApp, NodeTypeIds.Application);
                m_PreStartApp.EditValue = m_Properties.PreStartAppId;
                m_PostStartApp.EditValue = m_Properties.PostStartAppId;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
