/*
 * Cmdlets that read and update the properties of credential items. The Get cmdlet checks that the
 * item exists, that it is a credential and that the caller holds the _Read_ right on it. It then
 * deserializes the stored XML and emits it through TransformPSObjects.GetRDCredProps, passing
 * along the configured AllowParsingPwdWithPowershell setting. The Set cmdlet loads the stored
 * properties and overwrites the fields whose parameters were bound. It stamps a modification time
 * when the password value changes and saves the result through DataAccessor.PropertiesSet as a
 * record without a user id.
 */
using System;
using System.Management.Automation;
using CommonHelper.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminPSModule.Helper;
using CloudAdminPSModule.PSDataObjects;

namespace CloudAdminPSModule
{
    public class CmdLetPropertiesCredentials
    {
        [Cmdlet(VerbsCommon.Get, "RDPropertiesCredential")]
        public class GetRDPropertiesCredentialCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;
            
            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Credential)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoCredential, ItemId), true);
                    return;
                }

                // Reading is allowed only with the _Read_ right on this item; without it, the
                // cmdlet writes a warning and emits nothing.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Read_"))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                CredentialsProperties credentialsProps;
                String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Credential, NodeRolePropertyIds.CredentialProperties);
                // When nothing is stored, a plain CredentialsProperties is emitted directly, so
                // this case skips the output conversion used below.
                if (string.IsNullOrEmpty(xmlPropData))
                {
                    WriteObject(new CredentialsProperties(), true);
                    return;
                }

                // The deserialized object itself is not emitted; it is passed to GetRDCredProps
                // together with the AllowParsingPwdWithPowershell setting, and the result of that
                // call is written instead.
                credentialsProps = (CredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), xmlPropData);

                /********* Transform to special output ****/
                WriteObject(TransformPSObjects.GetRDCredProps(credentialsProps, CloudAdminCommon.Access.ConfigDataAccessor.PermissionsSettings.AllowParsingPwdWithPowershell), true);
            }
        }

        /// <summary>
        /// Updates a credential item's properties. The item comes from ItemId or from a piped Item,
        /// and Item wins when both are given.
        /// </summary>
        [Cmdlet(VerbsCommon.Set, "RDPropertiesCredential")]
        public class SetRDPropertiesCredentialCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public RDBaseItem Item;

            /// <summary>
            /// These are plain Booleans, so -AlwaysPromptForPassword $false is still bound and
            /// clears the flag, while omitting the parameter keeps the stored value.
            /// </summary>
            [Parameter]
            public Boolean AlwaysPromptForPassword;

            [Parameter]
            public string Domain;

            [Parameter]
            public string Password;

            [Parameter]
            public Boolean UseLocalComputer;

            [Parameter]
            public string Username;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (Guid.Empty.Equals(ItemId) && Item == null)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }
                if (Item != null)
                {
                    ItemId = Item.ItemId;
                }

                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Credential)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoCredential, ItemId), true);
                    return;
                }

                // The stored properties are loaded first so that fields whose parameters were not
                // bound keep their current values.
                String xmlCurPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Credential, NodeRolePropertyIds.CredentialProperties);
                CredentialsProperties credentialsProps = null;
                if (string.IsNullOrEmpty(xmlCurPropData))
                {
                    credentialsProps = new CredentialsProperties();
                }
                else
                {
                    credentialsProps = (CredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), xmlCurPropData);
                }

                if (MyInvocation.BoundParameters.ContainsKey("AlwaysPromptForPassword"))
                    credentialsProps.AlwaysPromptForPassword = AlwaysPromptForPassword;
                if (MyInvocation.BoundParameters.ContainsKey("Domain"))
                    credentialsProps.Domain = Domain;
                if (MyInvocation.BoundParameters.ContainsKey("Password"))
                {
                    // The clear-text input is converted with SetClearTextPassword and compared
                    // with the stored value. PwLastModified is set to the current UTC time only
                    // when the two differ, and the converted value is then stored.
                    if (credentialsProps.Password != prileno.vSIT2.vSecureIT2.SetClearTextPassword(Password))
                    {
                        credentialsProps.PwLastModified = DateTime.UtcNow;
                    }
                    credentialsProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(Password);
                }
                if (MyInvocation.BoundParameters.ContainsKey("UseLocalComputer"))
                    credentialsProps.UseLocalComputer = UseLocalComputer;
                if (MyInvocation.BoundParameters.ContainsKey("Username"))
                    credentialsProps.Username = Username;

                string xmlNewPropData = SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties), credentialsProps);

                // A UserId of Guid.Empty stores the credential properties without a user id.
                PropertiesItemData props = new PropertiesItemData();
                props.ItemId = ItemId;
                props.PropertiesId = NodeRolePropertyIds.CredentialProperties;
                props.UserId = Guid.Empty;
                props.XmlData = xmlNewPropData;

                if (DataAccessor.PropertiesSet(baseItem, props))
                {
                    WriteCommandDetail(string.Format(CloudAdminPSModule.Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString())); 
                }
                else
                {
                    WriteWarning(string.Format(CloudAdminPSModule.Properties.Resources.PropertiesUpdateFailed, ItemId.ToString())); 
                }
            }
        }

    }
}
