/*
 * Edits an RPortConnectionProperties object through a client ID text box and a checkbox for taking
 * the client ID from the sync folder. Assigning Properties keeps the incoming object as
 * m_OrgProperties and copies its values into the editors. Reading Properties copies the editors
 * into m_Properties, a separate instance created on first read, so the assigned object is left
 * unchanged. Any control losing focus also refreshes m_Properties, and ReadOnly with
 * CustomizeControls decides whether the editors accept changes.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Security;
using PlugInRPort.DataObjects;
using System;
using System.Windows.Forms;

namespace PlugInRPort.Controls
{
    public partial class ConnectionTunnelControl : UserControl, IPropertiesControl, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesControlMultiEditMode
    {
        private IBaseItem m_BaseItem = null;
        private bool m_ReadOnly = false;
        private bool m_MultiEdit = false;

        /// <summary>
        /// Working copy returned by the Properties getter; it is never taken from m_OrgProperties,
        /// only filled from the editors.
        /// </summary>
        private RPortConnectionProperties m_Properties = null;
        private RPortConnectionProperties m_OrgProperties = null;

        public ConnectionTunnelControl()
        {
            InitializeComponent();

            LocalizeControls();

            // Runs after InitializeComponent so that every control it created exists to receive
            // the handler.
            RegisterFocusLostHandlers(Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Recurses first so nested controls, such as those inside tablePanel1, get the
                // handler too, not just direct children.
                RegisterFocusLostHandlers(control.Controls);

                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        private void LocalizeControls()
        {
            labelControlClientId.Text = global::PlugInRPort.Properties.Resources.Properties_ClientId;
            checkEditUseClientIdFromFolder.Text = global::PlugInRPort.Properties.Resources.Properties_UseClientIdFromFolder;
        }

        private RPortConnectionProperties GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new RPortConnectionProperties();
            }

            m_Properties.ClientId = textEditClientId.Text;
            m_Properties.UseClientIdFromFolder = checkEditUseClientIdFromFolder.Checked;

            return m_Properties;
        }

        private void SetProperties(RPortConnectionProperties props)
        {
            textEditClientId.Text = props.ClientId;
            checkEditUseClientIdFromFolder.Checked = props.UseClientIdFromFolder;

            CustomizeControls();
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
                // A null or wrong-typed value falls back to a default object with an empty
                // ClientId and UseClientIdFromFolder set to true.
                if (value != null && value is RPortConnectionProperties)
                {
                    m_OrgProperties = (RPortConnectionProperties)value;
                }
                else
                {
                    m_OrgProperties = new RPortConnectionProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;

                // SyncEdit rights on m_BaseItem override a read-only request; the check uses
                // whatever BaseItem held when ReadOnly was set, so BaseItem must be assigned first
                // for it to count.
                if (m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
                {
                    m_ReadOnly = false;
                }

                CustomizeControls();
            }
        }

        private void CustomizeControls()
        {
            textEditClientId.ReadOnly = m_ReadOnly;
            checkEditUseClientIdFromFolder.Enabled = !m_ReadOnly;
        }

        public IBaseItem BaseItem
        {
            get
            {
                return m_BaseItem;
            }
            set
            {
                m_BaseItem = value;
            }
        }

        private void checkEditManualID_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }
       
        #region IPropertiesControlMultiEditMode Member

        public bool MultiEdit
        {
            set
            {
                m_MultiEdit = value;
            }
        }

        #endregion
    }
}
