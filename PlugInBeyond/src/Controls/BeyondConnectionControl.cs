/*
 * Displays the accounts assigned to a node as read-only text in a properties panel. The Properties
 * setter clones the incoming BeyondConnectionProperties, or creates an empty one for any other
 * value. It keeps the result in m_OrgProperties and writes its accounts into textEditIdentifier
 * through SetProperties. The BaseItem setter writes the item's ExternalId into that same text box,
 * so whichever of BaseItem or Properties is set last decides what is shown.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using CloudAdminAPI.DataObjects;
using PlugInBeyond.DataObjects;
using CloudAdminResources;
using System.Net.Http;
using PlugInBeyond.Helper;
using Newtonsoft.Json;
using CommonHelper.Helper;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Access;

namespace PlugInBeyond.Controls
{
    public partial class BeyondConnectionControl : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Item last assigned through BaseItem; null until it is set.
        /// </summary>
        private IBaseItem m_BaseItem = null;

        /// <summary>
        /// Shallow clone of the last value given to Properties; because Clone is memberwise, its
        /// Accounts list is still the caller's list object.
        /// </summary>
        private BeyondConnectionProperties m_OrgProperties;


        public BeyondConnectionControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the labels; it replaces their
            // designer texts with resource strings.
            LocalizeControls();
        }

        private void LocalizeControls()
        {
            labelGeneral.Text = global::PlugInBeyond.Properties.Resources.Properties_General;
            labelAssignedAccounts.Text = global::PlugInBeyond.Properties.Resources.Properties_AssignedAccounts;
        }

        #region IPropertiesControl Member

        public object Properties
        {
            get
            {
                // The getter always returns null, so no values are read back from this control.
                return null;
            }
            set
            {
                // Any value that is not BeyondConnectionProperties, including null, gives a new
                // object whose Accounts is null, which SetProperties shows as an empty box.
                if (value is BeyondConnectionProperties)
                {
                    m_OrgProperties = (BeyondConnectionProperties)(((BeyondConnectionProperties)value).Clone());
                }
                else
                {
                    m_OrgProperties = new BeyondConnectionProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        public bool ReadOnly
        {
            set
            {
            }
        }

        #endregion


        public IBaseItem BaseItem
        {
            set
            {
                m_BaseItem = value;
                // value must not be null, because ExternalId is read from it directly.
                textEditIdentifier.Text = m_BaseItem.ExternalId;
            }

            get
            {
                return m_BaseItem;
            }
        }

        private void SetProperties(BeyondConnectionProperties props)
        {
            // Clears first so earlier text, including an ExternalId set through BaseItem, is not
            // appended to. Example: accounts (7, "admin") and (3, "svc") give "admin (7);svc (3)";
            // a null or empty list leaves the box empty.
            textEditIdentifier.Text=String.Empty;
            if (props.Accounts != null)
            {
                foreach (AccountInfo item in props.Accounts)
                {
                    // The separator goes only before the second and later entries, since each
                    // formatted entry is never empty.
                    if (!string.IsNullOrEmpty(textEditIdentifier.Text))
                    {
                        textEditIdentifier.Text += ";";
                    }
                    textEditIdentifier.Text += string.Format("{0} ({1})", item.AccountName, item.AccountId);
                }
            }
        }
    }
}
