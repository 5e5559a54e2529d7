/*
 * A property page for which credentials a connection uses: a credential item chosen from a combo
 * box, single sign-on with the Windows user, or the main connection's credentials. The setter
 * fills the combo box with credential items, then selects the stored id and sets both check boxes.
 * The getter writes all three back into the same AssignedCredentialsProperties. The page does not
 * make the three choices exclude each other; each one is stored just as it was set.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of the credentials a connection uses (NodeRolePropertyIds.CredAssignment):
    /// a credential item of the credentials tree, or the Windows user (single sign-on), or the
    /// credentials of the main connection.
    /// </summary>
    public class CredAssignmentControl : XtraUserControl, IPropertiesControl
    {
        private AssignedCredentialsProperties m_Properties = new AssignedCredentialsProperties();
        private readonly ImageComboBoxEdit m_Credentials = new ImageComboBoxEdit();
        private readonly CheckEdit m_SSO = new CheckEdit();
        private readonly CheckEdit m_UseMainCredentials = new CheckEdit();

        public CredAssignmentControl()
        {
            m_SSO.Text = "Use the credentials of the Windows user (single sign-on)";
            m_UseMainCredentials.Text = "Use the credentials of the main connection";
            PropertiesPageLayout.Row(this, 0, "Credentials:", m_Credentials);
            PropertiesPageLayout.Row(this, 1, null, m_SSO);
            PropertiesPageLayout.Row(this, 2, null, m_UseMainCredentials);
        }

        public object Properties
        {
            get
            {
                // PropertiesPageLayout.ItemId turns the combo box selection back into an id.
                m_Properties.CredentialsId = PropertiesPageLayout.ItemId(m_Credentials);
                m_Properties.SSO = m_SSO.Checked;
                m_Properties.UseMainCredentials = m_UseMainCredentials.Checked;
                return m_Properties;
            }
            set
            {
                m_Properties = value as AssignedCredentialsProperties ?? new AssignedCredentialsProperties();
                // Filling comes before setting EditValue, so the stored CredentialsId can match an
                // item in the list.
                PropertiesPageLayout.FillItems(m_Credentials, NodeTypeIds.Credential);
                m_Credentials.EditValue = m_Properties.CredentialsId;
                m_SSO.Checked = m_Properties.SSO;
                m_UseMainCredentials.Checked = m_Properties.UseMainCredentials;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
