/*
 * Edits five mapping strings of a FenranoSettings object through text editors. Assigning
 * Properties clones the given object, or uses a new one for any other value, and writes its values
 * into the editors. Reading Properties, or any control losing focus, copies the editor texts back
 * into one lazily created m_Properties object. ReadOnly is stored in m_ReadOnly and applied by
 * CustomizeControls, which also runs after each Properties assignment, so either can be set first.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using PlugInPasswordSafe.Properties;

namespace PlugInPasswordSafe.Controls
{
    public partial class FenranoSettingsControl : UserControl, IPropertiesControl 
    {
        #region globals
        /// <summary>
        /// Created on the first GetProperties call and then reused, so every read of Properties
        /// returns the same object, updated in place.
        /// </summary>
        private global::PlugInPasswordSafe.DataObjects.FenranoSettings m_Properties;
        /// <summary>
        /// Holds a clone of the object last assigned to Properties, so later changes by the caller
        /// to its own object do not reach the editors.
        /// </summary>
        private global::PlugInPasswordSafe.DataObjects.FenranoSettings m_OrgProperties;
        private bool m_ReadOnly;
        #endregion

        #region constructor
        public FenranoSettingsControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and gives them the texts
            // this call replaces with resource strings.
            LocalizeControls();
            // Every control, nested ones included, gets the handler, so leaving any field keeps
            // m_Properties in step with the editors.
            RegisterFocusLostHandlers(this.Controls);
        }
        
         private void RegisterFocusLostHandlers(Control.ControlCollection controls)
         {
             foreach (Control c in controls)
             {
                 // The recursion reaches the editors inside tablePanel1 as well as tablePanel1
                 // itself.
                 RegisterFocusLostHandlers(c.Controls);
                 c.LostFocus += ValueChanged;
             }
         }

        void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }
        #endregion

        #region ReadOnly
        /// <summary>
        /// Enable / disable controls based on ReadOnly mode.
        /// </summary>
        public bool ReadOnly
        {
            // The setter re-applies the mode at once, so it works before or after Properties is
            // assigned.
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }
        #endregion

        #region LocalizeControls
        
        /// <summary>
        /// Set control labels based on language resources.
        /// </summary>
        private void LocalizeControls()
        {
            labelFieldMappings.Text = global::PlugInPasswordSafe.Properties.Resources.Properties_FieldMapping;
            labelName.Text = global::PlugInPasswordSafe.Properties.Resources.Properties_MappingName;
            labelDomain.Text = global::PlugInPasswordSafe.Properties.Resources.Properties_MappingDomain;
            labelPassword.Text = global::PlugInPasswordSafe.Properties.Resources.Properties_MappingPassword;
            labelDescription.Text = global::PlugInPasswordSafe.Properties.Resources.Properties_MappingDescription;
            labelUsername.Text = global::PlugInPasswordSafe.Properties.Resources.Properties_MappingUsername;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get the Password Safe properties.
        /// </summary>
        public object Properties
        {
            get { 
                GetProperties(); 
                return m_Properties;
            }

            /// <summary>
            /// Set the Password Safe properties.
            /// </summary>
            set
            {
                
                // Any other value, null included, falls through to a new default settings object
                // instead of failing.
                if (value is global::PlugInPasswordSafe.DataObjects.FenranoSettings)
                {
                    m_OrgProperties = (value as global::PlugInPasswordSafe.DataObjects.FenranoSettings).Clone() as global::PlugInPasswordSafe.DataObjects.FenranoSettings;
                }
                else
                {
                    m_OrgProperties = new global::PlugInPasswordSafe.DataObjects.FenranoSettings();
                }

                SetProperties(m_OrgProperties);
            }
        }


        private void SetProperties(global::PlugInPasswordSafe.DataObjects.FenranoSettings props)
        {
            textEditName.Text = props.MappingName;
            textEditUsername.Text = props.MappingUsername;
            textEditDomain.Text = props.MappingDomain;
            textEditPassword.Text = props.MappingPassword;
            textEditDescription.Text = props.MappingDescription;

            CustomizeControls();
        }


        private void GetProperties()
        {
            // Lazy creation lets focus-loss events that fire before any Properties access still
            // have an object to write to.
            if (m_Properties == null)
            {
                m_Properties = new global::PlugInPasswordSafe.DataObjects.FenranoSettings();
            }

            // All five fields are overwritten every time, so m_Properties always mirrors the
            // current editor texts, not the assigned values.
            m_Properties.MappingName = textEditName.Text;
            m_Properties.MappingUsername = textEditUsername.Text;
            m_Properties.MappingDomain = textEditDomain.Text;
            m_Properties.MappingPassword = textEditPassword.Text;
            m_Properties.MappingDescription = textEditDescription.Text;
        }
        #endregion

        #region CustomizeControls
        /// <summary>
        /// In read-only mode the labels are disabled while the editors stay enabled but read-only;
        /// for example, ReadOnly = true gives labelName.Enabled false and textEditName.ReadOnly
        /// true.
        /// </summary>
        private void CustomizeControls()
        {
            labelName.Enabled = !m_ReadOnly;
            textEditName.ReadOnly = m_ReadOnly;

            labelUsername.Enabled = !m_ReadOnly;
            textEditUsername.ReadOnly = m_ReadOnly;

            labelDomain.Enabled = !m_ReadOnly;
            textEditDomain.ReadOnly = m_ReadOnly;

            labelPassword.Enabled = !m_ReadOnly;
            textEditPassword.ReadOnly = m_ReadOnly;

            labelDescription.Enabled = !m_ReadOnly;
            textEditDescription.ReadOnly = m_ReadOnly;
        }

        #endregion
    }
}
