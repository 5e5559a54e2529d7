/*
 * Reads and writes the CyberArk PAM property set of a connection or connection folder through two
 * cmdlets. Both first require a connected environment and an item whose node type is Connection or
 * FolderConnections. The getter loads the stored XML and has the plug-in accessor turn it into an
 * object for the pipeline. The setter collects only the parameters the caller actually passed,
 * loads the current XML for the chosen usage type, merges those values into it, and saves the
 * result as a PropertiesItemData, tied to the current user when the usage type is Personal.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;

namespace CloudAdminPSModule.CmdLet {
    public class CmdLetPropertiesConnectionCyberark {

        #region GetRDPropertiesConnectionCyberarkCommand
        [Cmdlet(VerbsCommon.Get, "RDPropertiesConnectionCyberark")]
        public class GetRDPropertiesConnectionCyberarkCommand : PSCmdlet {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;

            protected override void ProcessRecord() {
                if (!CmdLetEnvironment.Connected) {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(this.ItemId);
                if (item == null) {
                    WriteObject(String.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                if (item.NodeTypeId != BaseIds.NodeTypeIds.Connection && item.NodeTypeId != BaseIds.NodeTypeIds.FolderConnections) {
                    WriteObject(String.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // The item's own node type is passed here, and no usage type, unlike the read in
                // the setter below.
                string propXmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, item.NodeTypeId, BaseIds.NodeRolePropertyIds.Connection_Cyberark_PAM);
                // Turns the stored XML into a properties object; when this yields null, a plain
                // message string is written instead of a warning.
                object result = CloudAdminCommon.Access.PlugInAccessor.GetPropertiesObjectFromXmlString(BaseIds.NodeRolePropertyIds.Connection_Cyberark_PAM, propXmlString);

                if (result != null) {
                    WriteObject(result, true);
                } else {
                    WriteObject("No object found");
                }
            }
        }
        #endregion

        #region SetRDPropertiesConnectionCyberarkCommand
        [Cmdlet(VerbsCommon.Set, "RDPropertiesConnectionCyberark")]
        public class SetRDPropertiesConnectionCyberarkCommand : PSCmdlet {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;
            /// <summary>
            /// AccountId, ConnectionComponent and SSHConnectParams are optional; omitted ones never
            /// enter the override dictionary, so the stored XML supplies them.
            /// </summary>
            [Parameter()]
            public string AccountId;
            [Parameter()]
            public string ConnectionComponent;
            [Parameter()]
            public string SSHConnectParams;
            /// <summary>
            /// Personal saves the properties under the current user's id; any other usage type
            /// saves them with an empty user id.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PropertiesUsageTypes UsageType = PropertiesUsageTypes.Personal;

            protected override void ProcessRecord() {
                if (!CmdLetEnvironment.Connected) {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                Guid emptyId = Guid.Empty;
                if (emptyId.Equals(this.ItemId)) {
                    WriteWarning(Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }

                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(this.ItemId);
                if (item == null) {
                    WriteObject(string.Format(Properties.Resources.ItemNotExists, this.ItemId), true);
                    return;
                }

                if (item.NodeTypeId != BaseIds.NodeTypeIds.Connection && item.NodeTypeId != BaseIds.NodeTypeIds.FolderConnections) {
                    WriteObject(string.Format(Properties.Resources.ItemNoConnectionOrFolder, this.ItemId), true);
                    return;
                }

                Dictionary<string, string> overrides = new Dictionary<string,string>();

                // BoundParameters tells an omitted parameter from one passed explicitly, so
                // -AccountId '' still becomes an override while leaving the parameter out does
                // not.
                if (this.MyInvocation.BoundParameters.ContainsKey("AccountId")) {
                    overrides.Add("AccountId", this.AccountId);
                }

                if (this.MyInvocation.BoundParameters.ContainsKey("ConnectionComponent")) {
                    overrides.Add("ConnectionComponent", this.ConnectionComponent);
                }

                if (this.MyInvocation.BoundParameters.ContainsKey("SSHConnectParams")) {
                    overrides.Add("SSHConnectParams", this.SSHConnectParams);
                }

                // get current data from database and overwrite with cmdlet parameters
                string xmlData = CloudAdminCommon.Access.DataAccessor.PropertiesGet(
                    item,
                    BaseIds.NodeTypeIds.Connection,
                    BaseIds.NodeRolePropertyIds.Connection_Cyberark_PAM,
                    UsageType);
                // Merges the collected overrides into the XML just read, so the save below writes
                // the whole property set and not only the changed values.
                xmlData = CloudAdminCommon.Access.PlugInAccessor.GetPropertiesXmlStrinOverride(BaseIds.NodeRolePropertyIds.Connection_Cyberark_PAM, xmlData, overrides);

                PropertiesItemData itemData = new PropertiesItemData();
                itemData.ItemId = this.ItemId;
                itemData.PropertiesId = BaseIds.NodeRolePropertyIds.Connection_Cyberark_PAM;
                // Example: with UsageType Personal the record carries DataAccessor.UserId; with
                // any other usage type UserId stays Guid.Empty.
                itemData.UserId = Guid.Empty;
                if (UsageType == PropertiesUsageTypes.Personal) itemData.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                itemData.XmlData = xmlData;

                // PropertiesSet reports success as a bool; failure becomes a warning, success only
                // a command detail entry.
                if (CloudAdminCommon.Access.DataAccessor.PropertiesSet(item, itemData)) {
                    this.WriteCommandDetail(string.Format(Properties.Resources.PropertiesUpdateSuccessful, this.ItemId.ToString()));
                } else {
                    WriteWarning(string.Format(Properties.Resources.PropertiesUpdateFailed, this.ItemId.ToString()));
                }
            }
        }
        #endregion
    }
}
