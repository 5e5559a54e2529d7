using System;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors;
using PlugInPasswordstate.DataObjects;
using PlugInPasswordstate.Properties;

namespace PlugInPasswordstate.Controls
{
    /// <summary>
    /// The Passwordstate page of the environment settings: the address of the server.
    /// </summary>
    public class PasswordstateSettingsControl : UserControl, IPropertiesControl
    {
        private PasswordstateSettings m_Properties;
        private PasswordstateSettings m_OrgProperties;
        private bool m_ReadOnly;

        private readonly LabelControl labelGeneral = new LabelControl();
        private readonly LabelControl labelServerUrl = new LabelControl();
        private readonly TextEdit textEditServerUrl = new TextEdit();

        public PasswordstateSettingsControl()
        {
            labelGeneral.Location = new Point(12, 12);
            labelServerUrl.Location = new Point(24, 42);
            textEditServerUrl.SetBounds(160, 39, 360, 20);
            textEditServerUrl.Name = "textEditServerUrl";
            Controls.Add(labelGeneral);
            Controls.Add(labelServerUrl);
            Controls.Add(textEditServerUrl);

            labelGeneral.Text = Resources.Properties_General_Caption;
            labelServerUrl.Text = Resources.Properties_ApiKey;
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
                if (value is PasswordstateSettings)
                    m_OrgProperties = (PasswordstateSettings)((PasswordstateSettings)value).Clone();
                else
                    m_OrgProperties = new PasswordstateSettings();

                textEditServerUrl.Text = m_OrgProperties.ServerUrl;
                textEditServerUrl.ReadOnly = m_ReadOnly;
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                labelServerUrl.Enabled = !m_ReadOnly;
                textEditServerUrl.ReadOnly = m_ReadOnly;
            }
        }

        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new PasswordstateSettings();
            m_Properties.ServerUrl = textEditServerUrl.Text;
        }
    }
}
