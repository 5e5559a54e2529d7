using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;

namespace PlugInCyberArk.Helper
{
    /// <summary>
    /// Fills the logon-method combo box; the integer keys, not list positions, identify each
    /// method, so display order may differ from key order.
    /// </summary>
    public class CyberarkUiHelper
    {
        public static void SetAuthMethodsCombo(ComboBoxEdit comboBoxEditLogonMethod)
        {
            // Cleared first so repeated calls do not duplicate entries.
            comboBoxEditLogonMethod.Properties.Items.Clear();
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(1, "Cyberark"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(2, "LDAP"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(0, "Windows"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(3, "RADIUS"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(6, "RADIUS (OTP)"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(8, "RADIUS (Mail-PIN/Passcode)"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(4, "SAML"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(5, "Identity Provider (<TenantID>.my.idaptive.app)"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString(7, "Identity Provider (<TenantID>.id.cyberark.cloud)"));
        }
    }
}
