/*
 * Edits the server address in the environment settings. The Properties setter clones the incoming
 * PasswordDepotSettings and shows its address; the getter and the text box's LostFocus copy the
 * text back into that clone. The read-only state is kept in m_ReadOnly so it can be applied before
 * or after properties are loaded.
 */
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors;
using PlugInPasswordDepot.DataObjects;
using PlugInPasswordDepot.Properties;

namespace PlugInPasswordDepot.Controls
{
    /// <summary>
    /// The Password Depot page of the environment settings: the address of the server.
    /// </summary>
    public class PasswordDepotSettingsControl : UserControl, IPropertiesControl
    {
        private PasswordDepotSettings m_Properties;
        private bool m_ReadOnly;

        private readonly LabelControl labelGeneral = new LabelControl();
        private readonly LabelControl labelServerUrl = new LabelControl();
        private readonly TextEdit textEditServerUrl = new TextEdit();

        public PasswordDepotSettingsControl()
        {
            labelGeneral.Location = new Point(12, 12);
            labelServerUrl.Location = new Point(24, 42);
            textEditServerUrl.SetBounds(200, 39, 360, 20);
            textEditServerUrl.Name = "textEditServerUrl";
            Controls.Add(labelGeneral);
            Controls.Add(labelServerUrl);
            Controls.Add(textEditServerUrl);

            labelGeneral.Text = Resources.Properties_General_Caption;
            labelServerUrl.Text = Resources.Properties_ServerUrl;
            // Keeps m_Properties in step when focus leaves the box, not only when the getter is
            // read.
            textEditServerUrl.LostFocus += (sender, e) => GetProperties();
        }

        public object Properties
        {
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                // A value of any other type, including null, starts from a default
                // PasswordDepotSettings.
                m_Properties = value is PasswordDepotSettings ? (PasswordDepotSettings)((PasswordDepotSettings)value).Clone() : new PasswordDepotSettings();
                textEditServerUrl.Text = m_Properties.ServerUrl;
                // Reapplies the stored read-only state, so the order of the ReadOnly and
                // Properties setters does not matter.
                textEditServerUrl.ReadOnly = m_ReadOnly;
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                labelServerUrl.Enabled = !m_ReadOnly;
                // The box is made read-only rather than disabled, so the address can still be
                // selected and copied.
                textEditServerUrl.ReadOnly = m_ReadOnly;
            }
        }

        /// <summary>
        /// Creates a default object if Properties was never set; the text is copied as typed,
        /// including an empty string.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new PasswordDepotSettings();
            m_Properties.ServerUrl = textEditServerUrl.Text;
        }
    }
}
