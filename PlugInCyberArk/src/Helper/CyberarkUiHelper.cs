/*
 * Fills a DevExpress combo box with the nine logon methods. Each item pairs the integer value of a
 * CyberArkAuthTypes member with the label shown to the user, so each selection maps back to its
 * enum value.
 */
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using PlugInCyberArk.DataObjects;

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
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.CyberArk, "Cyberark"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.LDAP, "LDAP"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.Windows, "Windows"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.Radius, "RADIUS"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.RadiusOTP, "RADIUS (OTP)"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.RadiusMailPin, "RADIUS (Mail-PIN/Passcode)"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.SAML, "SAML"));
            // The two identity-provider entries differ only in the tenant host pattern shown in
            // their labels, so the label tells the user which tenant address format goes with
            // which choice.
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.IdentityProvider, "Identity Provider (<TenantID>.my.idaptive.app)"));
            comboBoxEditLogonMethod.Properties.Items.Add(new KeyValueIntString((int)CyberArkAuthTypes.CyberArkIdentity, "Identity Provider (<TenantID>.id.cyberark.cloud)"));
        }
    }
}
