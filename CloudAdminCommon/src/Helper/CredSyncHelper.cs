using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonHelper.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminResources;
using prileno.vSIT2;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Merges the credential folders and credentials a password manager delivers into the
    /// folder below the start item (see CommonSyncHelper.SyncRun for the rules).
    /// </summary>
    public class CredSyncHelper
    {
        /// <summary>
        /// itemInfo gets the external id of each synced credential (created when null);
        /// sourceSystem names the password manager (it resolves the credentials when
        /// ResolveCredExternal is set).
        /// </summary>
        public static bool SyncSubObjects(IWin32Window owner, IBaseItem startItem, List<CredSyncParameter> syncList, SyncOptions options,
            CredSyncColumns columns, ref Dictionary<Guid, string> itemInfo, string sourceSystem, bool showMessage)
        {
            return new CredSyncRun(owner, options, columns ?? new CredSyncColumns(), sourceSystem, showMessage).Run(startItem, syncList, ref itemInfo, sourceSystem);
        }

        /// <summary>
        /// The credentials item with this user name and domain (case ignored); Guid.Empty when
        /// there is none.
        /// </summary>
        public static Guid SearchUserObject(string username, string domain)
        {
            foreach (IBaseItem item in DataAccessor.BaseItemGetFromNodeType(NodeTypeIds.Credential))
            {
                CredentialsParameter cred = StandardItemHelper.GetCredentials(item.ItemId);
                if (cred != null && string.Equals(cred.CredentialsProperties.Username, username ?? string.Empty, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(cred.CredentialsProperties.Domain, domain ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                {
                    return item.ItemId;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Fills the combo box with the delete options in the order of SyncDeleteOptions.
        /// </summary>
        public static void SetDeleteObjectsComboBox(ComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.Add(Resources.Sync_DeleteOptionDelete);
            comboBox.Properties.Items.Add(Resources.Sync_DeleteOptionShowDeleteIcon);
            comboBox.Properties.Items.Add(Resources.Sync_DeleteOptionIgnore);
            comboBox.Properties.Items.Add("Ask before deleting");
        }

        /// <summary>
        /// Fills the combo box with the sync types in the order of SyncOptions.SyncTypes.
        /// </summary>
        public static void SetSyncTypeComboBox(ComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.Add("Import the credentials");
            comboBox.Properties.Items.Add("Read the credentials from the source when they are used");
        }

        private class CredSyncRun : CommonSyncHelper.SyncRun<CredSyncParameter>
        {
            private readonly CredSyncColumns m_Columns;
            private readonly string m_SourceSystem;

            public CredSyncRun(IWin32Window owner, SyncOptions options, CredSyncColumns columns, string sourceSystem, bool showMessage)
                : base(owner, options, null, showMessage, NodeTypeIds.FolderCredentials, NodeTypeIds.Credential)
            {
                m_Columns = columns;
                m_SourceSystem = sourceSystem ?? string.Empty;
            }

            protected override bool ColumnName { get { return m_Columns.CredentialName; } }
            protected override bool ColumnDescription { get { return m_Columns.CredentialDescription; } }
            protected override bool ColumnExternalId { get { return false; } }
            protected override bool ColumnImageId { get { return false; } }
            protected override Guid DeletedImageId { get { return ImageIds.Credential_Invalid; } }

            protected override string GetItemInfo(CredSyncParameter source)
            {
                return source.ExternalIdentifier;
            }

            protected override bool WriteProperties(IBaseItem item, CredSyncParameter source, bool isNew)
            {
                string ownXml = OwnData(item, NodeRolePropertyIds.CredentialProperties);
                CredentialsProperties props = (CredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), ownXml ?? string.Empty)
                    ?? new CredentialsProperties();
                if (m_Columns.CredentialUsername)
                    props.Username = source.Username ?? string.Empty;
                if (m_Columns.CredentialDomain)
                    props.Domain = source.Domain ?? string.Empty;
                // a new encryption of the same password is no change
                if (m_Columns.CredentialPassword && vSecureIT2.GetClearTextPassword(props.Password) != vSecureIT2.GetClearTextPassword(source.Password))
                {
                    props.Password = source.Password;
                    props.PwLastModified = DateTime.UtcNow;
                }
                if (m_Columns.CredentialCustom1)
                    props.Custom1 = source.Custom1 ?? string.Empty;
                if (m_Columns.CredentialCustom2)
                    props.Custom2 = source.Custom2 ?? string.Empty;
                if (m_Columns.CredentialCustom3)
                    props.Custom3 = source.Custom3 ?? string.Empty;
                props.ExternalSystem = Options.ResolveCredExternal ? m_SourceSystem : string.Empty;
                return SetData(item, NodeRolePropertyIds.CredentialProperties, SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties), props));
            }
        }
    }
}
