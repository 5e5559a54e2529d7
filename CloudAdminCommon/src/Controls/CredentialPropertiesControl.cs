/*
 * A property page for a credentials item: user, domain, masked password, two options and three
 * custom fields. The setter decrypts the stored password with vSecureIT2 and keeps that clear text
 * in m_LoadedPassword. The getter encrypts the password again only when the text differs from it,
 * so opening and saving without editing keeps the stored ciphertext and its PwLastModified. All
 * other fields are copied straight between the editors and the same CredentialsProperties object.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;
using prileno.vSIT2;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of a credentials item (NodeRolePropertyIds.CredentialProperties): user,
    /// domain, the masked password (kept encrypted with vSecureIT2) and custom fields.
    /// </summary>
    public class CredentialPropertiesControl : XtraUserControl, IPropertiesControl
    {
        private CredentialsProperties m_Properties = new CredentialsProperties();
        private readonly TextEdit m_Username = new TextEdit();
        private readonly TextEdit m_Domain = new TextEdit();
        private readonly TextEdit m_Password = new TextEdit();
        private readonly CheckEdit m_UseLocalComputer = new CheckEdit();
        private readonly CheckEdit m_AlwaysPromptForPassword = new CheckEdit();
        private readonly TextEdit m_Custom1 = new TextEdit();
        private readonly TextEdit m_Custom2 = new TextEdit();
        private readonly TextEdit m_Custom3 = new TextEdit();
        /// <summary>
        /// Clear text of the password as last loaded or saved, the reference the getter compares
        /// against to tell whether the user changed it.
        /// </summary>
        private string m_LoadedPassword = string.Empty;

        public CredentialPropertiesControl()
        {
            // The password is typed into a masked box, so its characters don't show on screen.
            m_Password.Properties.UseSystemPasswordChar = true;
            m_UseLocalComputer.Text = "Domain is the local computer";
            m_AlwaysPromptForPassword.Text = "Always ask for the password";
            PropertiesPageLayout.Row(this, 0, "User:", m_Username);
            PropertiesPageLayout.Row(this, 1, "Domain:", m_Domain);
            PropertiesPageLayout.Row(this, 2, "Password:", m_Password);
            PropertiesPageLayout.Row(this, 3, null, m_UseLocalComputer);
            PropertiesPageLayout.Row(this, 4, null, m_AlwaysPromptForPassword);
            PropertiesPageLayout.Row(this, 5, "Custom 1:", m_Custom1);
            PropertiesPageLayout.Row(this, 6, "Custom 2:", m_Custom2);
            PropertiesPageLayout.Row(this, 7, "Custom 3:", m_Custom3);
        }

        public object Properties
        {
            get
            {
                m_Properties.Username = m_Username.Text;
                m_Properties.Domain = m_Domain.Text;
                // a changed password is encrypted again and gets a new change time
                if (m_Password.Text != m_LoadedPassword)
                {
                    // Example: load "abc" and type "abcd"; the getter stores the encrypted "abcd"
                    // and the current UTC time. Leaving the box at "abc" changes neither.
                    m_Properties.Password = vSecureIT2.SetClearTextPassword(m_Password.Text);
                    m_Properties.PwLastModified = System.DateTime.UtcNow;
                    // Updating the reference means a second read with no new typing doesn't
                    // encrypt again or move the change time.
                    m_LoadedPassword = m_Password.Text;
                }
                m_Properties.UseLocalComputer = m_UseLocalComputer.Checked;
                m_Properties.AlwaysPromptForPassword = m_AlwaysPromptForPassword.Checked;
                m_Properties.Custom1 = m_Custom1.Text;
                m_Properties.Custom2 = m_Custom2.Text;
                m_Properties.Custom3 = m_Custom3.Text;
                return m_Properties;
            }
            set
            {
                // A null or wrongly typed value gives empty credentials, so the getter never
                // returns null.
                m_Properties = value as CredentialsProperties ?? new CredentialsProperties();
                // Decryption happens before the editors are filled, because the password box shows
                // this clear text.
                m_LoadedPassword = vSecureIT2.GetClearTextPassword(m_Properties.Password);
                m_Username.Text = m_Properties.Username;
                m_Domain.Text = m_Properties.Domain;
                m_Password.Text = m_LoadedPassword;
                m_UseLocalComputer.Checked = m_Properties.UseLocalComputer;
                m_AlwaysPromptForPassword.Checked = m_Properties.AlwaysPromptForPassword;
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
