/*
 * Binds a connection's settings to the form's editors and back. Assigning Properties clones the
 * incoming object into m_OrgProperties and pushes its values into the editors; reading Properties,
 * and every lost-focus event on any nested control, copies the editor values into the working
 * object m_Properties. CustomizeControls decides which fields are enabled from the "access target
 * by" choice and the read-only flag. It runs after values are loaded, when ReadOnly is set, and
 * when either radio group changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;

namespace PlugInCyberArk.Controls
{
    public partial class CyberArkSIAConnectionControl : UserControl, IPropertiesControl, IPropertiesItemAccessSave, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess,
                                                 IPropertiesControlMultiEditMode, IPropertiesControlMultiEditItemId
    {
        /// <summary>
        /// Working result object, created on the first GetProperties call as a new instance rather
        /// than taken from m_OrgProperties, so it holds only the five values the editors show.
        /// </summary>
        private CyberArkSIAConnectionProperties m_Properties;
        /// <summary>
        /// Clone of the assigned value, so typing into the editors does not change the caller's
        /// object.
        /// </summary>
        private CyberArkSIAConnectionProperties m_OrgProperties;
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_MultiEdit = false;
        private Guid m_MultiEditItemId = Guid.Empty;
        private ICustomPropertiesDialogSave m_SaveOperator;

        public IBaseItem BaseItem { get => m_BaseItem; set => m_BaseItem = value; }
        public ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                m_SaveOperator = value;
            }
        }
        private CyberArkSync m_CyberarkApi;

        public CyberArkSIAConnectionControl()
        {
            InitializeComponent();
            this.LocalizeControls();
            // Must follow InitializeComponent so the controls exist. Afterwards, leaving any field
            // refreshes m_Properties.
            RegisterFocusLostHandlers(this.Controls);
        }

        public bool MultiEdit { set => m_MultiEdit = value; }
        public Guid MultiEditItemId { set => m_MultiEditItemId = value; }

        /// <summary>
        /// Walks the control tree depth first, so children get the handler before their parent, and
        /// every level is covered.
        /// </summary>
        private void RegisterFocusLostHandlers(System.Windows.Forms.Control.ControlCollection controls)
        {
            foreach (var ctrl in controls)
            {
                RegisterFocusLostHandlers(((Control)ctrl).Controls);
                ((Control)ctrl).LostFocus += ValueChanged;
            }
        }

        void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        void LocalizeControls()
        {
            this.labelGeneral.Text = global::PlugInCyberArk.Properties.Resources.Properties_General_Caption;
            this.labelControlTargetUser.Text = global::PlugInCyberArk.Properties.Resources.Properties_SIA_TargetUser;
            this.labelControlAccessTargetBy.Text = global::PlugInCyberArk.Properties.Resources.Properties_SIA_TargetBy;
            this.labelControlTargetType.Text = global::PlugInCyberArk.Properties.Resources.Properties_SIA_TargetType;
            this.labelControlDomain.Text = global::PlugInCyberArk.Properties.Resources.Properties_SIA_Domain;
            this.labelControlNetwork.Text = global::PlugInCyberArk.Properties.Resources.Properties_SIA_Network;
        }

        public object Properties
        {
            get
            {
                GetProperties();
                return this.m_Properties;
            }
            set
            {
                // Null or any other type falls back to a new default properties object instead of
                // failing.
                if (value is CyberArkSIAConnectionProperties)
                {
                    this.m_OrgProperties = (CyberArkSIAConnectionProperties)((CyberArkSIAConnectionProperties)value).Clone();
                }
                else
                {
                    this.m_OrgProperties = new CyberArkSIAConnectionProperties();
                }
                this.SetProperties(this.m_OrgProperties);
            }
        }



        private void SetProperties(CyberArkSIAConnectionProperties props)
        {
            this.textEditTargetUser.Text = props.TargetUser;
            this.textEditDomain.Text = props.TargetDomain;
            this.textEditNetwork.Text = props.Network;
            this.radioGroupTargetType.EditValue = props.AccessType;
            this.radioGroupAccessTargetBy.EditValue = props.AccessTargetBy;

            this.CustomizeControls();
        }

        private void GetProperties()
        {
            if (this.m_Properties == null)
            {
                this.m_Properties = new CyberArkSIAConnectionProperties();
            }     

            this.m_Properties.TargetUser = this.textEditTargetUser.Text;
            this.m_Properties.TargetDomain = this.textEditDomain.Text;
            this.m_Properties.Network = this.textEditNetwork.Text;
            // When no radio item is selected, EditValue is null and the previous value is kept. On
            // the first call, that is the default of the new object.
            this.m_Properties.AccessType = this.radioGroupTargetType.EditValue?.ToString() ?? this.m_Properties.AccessType;
            this.m_Properties.AccessTargetBy = this.radioGroupAccessTargetBy.EditValue?.ToString() ?? this.m_Properties.AccessTargetBy;

        }

        void CustomizeControls()
        {
            // Both radio groups need a value; until then, enablement and ReadOnly flags are left
            // as they were. For example, loading properties with a null AccessType leaves every
            // field enabled.
            if (radioGroupAccessTargetBy.EditValue == null)
                return;

            if (radioGroupTargetType.EditValue == null)
                return;

            this.radioGroupTargetType.ReadOnly = this.m_ReadOnly;
            this.radioGroupAccessTargetBy.ReadOnly = this.m_ReadOnly;
            string accessTargetBy = (string)this.radioGroupAccessTargetBy.EditValue;
            // Worked case: with "Z" and m_ReadOnly false, only the target type choice is usable;
            // user, domain and network are disabled. Any other value, such as "V", reverses this.
            if (accessTargetBy=="Z")
            {

                this.labelControlTargetUser.Enabled = false;
                this.textEditTargetUser.Enabled = false;
                // Read-only also disables the choice, on top of the ReadOnly flag set above.
                this.radioGroupTargetType.Enabled = !m_ReadOnly;
                this.labelControlTargetType.Enabled = true;

                this.labelControlDomain.Enabled = false;
                this.textEditDomain.Enabled = false;
                this.labelControlNetwork.Enabled = false;
                this.textEditNetwork.Enabled = false;

            }
            else
            {
                this.labelControlTargetUser.Enabled = !m_ReadOnly;
                this.textEditTargetUser.Enabled = !this.m_ReadOnly;
                // In the non-"Z" branch, target type is disabled regardless of the read-only flag.
                this.radioGroupTargetType.Enabled = false;
                this.labelControlTargetType.Enabled = false;

                this.labelControlDomain.Enabled = !m_ReadOnly;
                this.textEditDomain.Enabled = !this.m_ReadOnly;
                this.labelControlNetwork.Enabled = !m_ReadOnly;
                this.textEditNetwork.Enabled = !this.m_ReadOnly;

            }
        }

        private void checkBoxSetMasterPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.CustomizeControls();
        }

        public bool ReadOnly
        {
            // Re-applies enablement at once, so setting ReadOnly before or after Properties gives
            // the same result once both radios have values.
            set { this.m_ReadOnly = value; this.CustomizeControls(); }
        }

        /// <summary>
        /// Switching the access mode flips which fields are editable, as traced above.
        /// </summary>
        private void radioGroupAccessTargetBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CustomizeControls();
        }

        /// <summary>
        /// Also needed because CustomizeControls does nothing while this group is still empty; the
        /// first selection here can unblock it.
        /// </summary>
        private void radioGroupTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CustomizeControls();
        }
    }
}
