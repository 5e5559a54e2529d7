/*
 * Shows a Hyper-V machine's properties in a panel of read-only text fields. Assigning Properties
 * stores the object, or a new default one, and then SetProperties fills in the host name, the base
 * item's external identifier and the console identifier. BaseItem has to be assigned before
 * Properties, because SetProperties reads its ExternalId. Reading Properties returns the stored
 * object; the text fields are never read back into it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Interfaces;
using PlugInVMware.DataObjects;

namespace PlugInVMware.Controls
{
    public partial class HyperVMachinePropertiesControl : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Null until Properties is first assigned, so the getter returns null before that.
        /// </summary>
        private HyperVMachineProperties m_Properties = null;

        private IBaseItem m_BaseItem = null;
        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        private bool m_ReadOnly = false;

        #region Constructor and Destructor

        public HyperVMachinePropertiesControl()
        {
            InitializeComponent();
            LocalizeControls();
            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Walks the control tree depth first, children before their parent, so every nested
        /// control, the labels and the table panel included, calls ValueChanged when it loses
        /// focus.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // Enter (Unterelemente rekursiv behandeln)
                RegisterFocusLostHandlers(c.Controls);

                // Anmelden
                c.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// Change auslösen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Oberfläche lokalisieren
        /// </summary>
        private void LocalizeControls()
        {
            labelEnvironment.Text = global::PlugInVMware.Properties.Resources.Properties_HyperVHost;
            labelIdentifier.Text = global::PlugInVMware.Properties.Resources.Properties_Identifier;
            labelConsoleIdentifier.Text = global::PlugInVMware.Properties.Resources.Properties_ConsoleIdentifier;
        }

        /// <summary>
        /// Eigenschaften ermitteln
        /// </summary>
        /// <returns></returns>
        private HyperVMachineProperties GetProperties()
        {
            return m_Properties;
        }

        /// <summary>
        /// Eigenschaften setzen
        /// </summary>
        private void SetProperties()
        {
            // Looks up the host item by its id; a null result, for an unknown or unset id, shows
            // the Host_Unknown resource text instead of a name.
            IBaseItem hyperVHost = DataAccessor.BaseItemGet(m_Properties.HyperVHostId);            
            if (hyperVHost != null)
            {
                textEditHost.Text = hyperVHost.Text;
            }
            else
            {
                textEditHost.Text = global::PlugInVMware.Properties.Resources.Host_Unknown;
            }

            // Throws if BaseItem was not assigned before Properties.
            textEditIdentifier.Text = m_BaseItem.ExternalId;

            textEditConsoleIdentifier.Text = m_Properties.ConsoleIdentifier;
        }

        #endregion

        #region IPropertiesControl Members

        public object Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                // Eigenschaften anzeigen
                if (typeof(HyperVMachineProperties).IsInstanceOfType(value))
                {
                    m_Properties = (HyperVMachineProperties)value;
                }
                else
                {
                    m_Properties = new HyperVMachineProperties();
                }
                SetProperties();
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
            }
        }

        #endregion
    }
}
