/*
 * Synchronises a folder in the item tree with the virtual machines of an ESX/vCenter or Hyper-V
 * server. StartSyncVMware and StartSyncHyperV check the license, host and credentials, then call
 * SyncVMFolder. SyncVMFolder reads the server and builds a tree of SyncParameter folders and
 * connections, either one folder per host or recursively from the VMs-and-templates inventory
 * through AddSyncObjectToList. Inside one data transaction it passes that tree to
 * ConnectionSyncHelper.SyncSubObjects and stamps every item under the folder with host properties.
 * On success the start method saves the sync settings with a new LastSync time and refreshes the
 * node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CommonHelper.Helper;
using CloudAdminAPI.Access;
using CloudAdminCommon.Helper;

namespace PlugInVMware.Helper
{
    /// <summary>
    /// Holds no state and all of its methods are static, so each sync run works only on its
    /// arguments and the shared data accessors.
    /// </summary>
    public class SyncHelper
    {
        #region Sync Esx
        /// <summary>
        /// Starts a synchronisation VMware Environment.
        /// </summary>
        /// <param name="owner">The parent control.</param>
        /// <param name="folderParams">The folder params.</param>
        /// <param name="props">The synchronise.</param>
        public static bool StartSyncVMware(IWin32Window owner, IBaseItem folderParams, DataObjects.EsxSyncProperties props, bool silent)
        {
            // Freeware licenses may not sync: the user is told, and false is returned before the
            // start message is logged or anything else is checked.
            if (CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Information, CloudAdminResources.Resources.Sync_Freeware_NotAllowed);
                return false;
            }


            // Logs the start of the run with folder, protocol mapping, sync type, host and
            // credential name. If the credential item is not found, ?. yields null, string.Format
            // prints it as empty, and the checks below then reject the run.
            MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty, 
                string.Format(global::PlugInVMware.Properties.Resources.SyncEsxStart, folderParams.Text, props.ProtocolMapping, props.SyncType, props.EsxHost, CloudAdminCommon.Access.DataAccessor.BaseItemGet(props.CredId)?.Text), false);
            
            // A null or empty host ends the run before any connection is tried.
            if (string.IsNullOrEmpty(props.EsxHost))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.NoEsxHostSpecified);
                return false;
            }
        
            Guid g = Guid.Empty;
            // Guid.Empty means no credential item was chosen.
            if (g.Equals(props.CredId))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.NoCredsSpecified);
                return false;
            }

            // A null result is treated the same as having no credentials.
            CredentialsParameter creds = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(props.CredId);
            if (creds == null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.NoCredsSpecified);
                return false;
            }
            // Credentials that always prompt are refused because SyncVMFolder reads the stored
            // password and never asks the user.
            if (creds.CredentialsProperties.AlwaysPromptForPassword)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.CredsWithPasswordPromptSpecified);
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Custom field settings are passed on only when enabled for ESX sync; null tells
            // SyncVMFolder and AddSyncObjectToList to leave the custom columns empty.
            ConnectionCustomFieldsSettings customFields =
                CloudAdminCommon.Access.ConfigDataAccessor.CustomFieldsSettings;
            if (customFields == null || !customFields.UseForESXSync)
                customFields = null;
            
            try
            {
                // On success LastSync is set in UTC, and the whole EsxSyncProperties object is
                // serialized into the folder's VMware_Folder_Sync property, so the saved settings
                // carry the time of the last sync.
                if (SyncVMFolder(owner, folderParams, creds, props, customFields))
                {
                    props.LastSync = DateTime.UtcNow;
                    PropertiesItemData p = new PropertiesItemData();
                    p.ItemId = folderParams.ItemId;
                    p.PropertiesId = NodeRolePropertyIds.VMware_Folder_Sync;
                    p.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(DataObjects.EsxSyncProperties), props);
                    CloudAdminCommon.Access.DataAccessor.PropertiesSet(folderParams, p);
                    // Silent runs skip the tree refresh and leave the cursor as it is.
                    if (!silent)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        DesktopAccessor.DesktopInterface.RefreshNodeChilds(folderParams);
                        Cursor.Current = Cursors.Default;
                    }
                    return true;
                }
            }
            catch(Exception ex)
            {
                // Exceptions from the sync or from saving are shown as errors. A plain false from
                // SyncVMFolder adds no message here, because every false path there reports its
                // own.
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.SyncTitle_NotPossible, ex);
            }
            return false;
        }

        /// <summary>
        /// Same checks and save steps as StartSyncVMware, for Hyper-V: the start message always
        /// names RDP, no wait cursor is set before the sync, no custom fields are passed, and the
        /// settings are saved under HyperV_Folder_Sync.
        /// </summary>
        public static bool StartSyncHyperV(IWin32Window owner, IBaseItem folderParams, DataObjects.HyperVSyncProperties props, bool silent)
        {
            if (CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Information, CloudAdminResources.Resources.Sync_Freeware_NotAllowed);
                return false;
            }
            
            MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty,
                string.Format(global::PlugInVMware.Properties.Resources.SyncHyperVStart, folderParams.Text, ConnectionProtocols.RDP, props.SyncType, props.HyperVHost, CloudAdminCommon.Access.DataAccessor.BaseItemGet(props.CredId)?.Text), false);
            
            if (string.IsNullOrEmpty(props.HyperVHost))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.NoHyperVHostSpecified);
                return false;
            }

            Guid g = Guid.Empty;
            if (g.Equals(props.CredId))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.NoCredsSpecified);
                return false;
            }

            CredentialsParameter creds = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(props.CredId);
            if (creds == null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.NoCredsSpecified);
                return false;
            }
            if (creds.CredentialsProperties.AlwaysPromptForPassword)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.SyncTitle_NotPossible,
                    Properties.Resources.CredsWithPasswordPromptSpecified);
                return false;
            }


            try
            {
                // Passing null custom fields means Hyper-V connections get no custom column
                // values.
                if (SyncVMFolder(owner, folderParams, creds, props, null))
                {
                    props.LastSync = DateTime.UtcNow;
                    PropertiesItemData p = new PropertiesItemData();
                    p.ItemId = folderParams.ItemId;
                    p.PropertiesId = NodeRolePropertyIds.HyperV_Folder_Sync;
                    p.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(DataObjects.HyperVSyncProperties), props);
                    CloudAdminCommon.Access.DataAccessor.PropertiesSet(folderParams, p);
                    if (!silent)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        DesktopAccessor.DesktopInterface.RefreshNodeChilds(folderParams);
                        Cursor.Current = Cursors.Default;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.SyncTitle_NotPossible, ex);
            }
            return false;
        }


        /// <summary>
        /// Does the esx folder sync.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="folderParams">The folder params.</param>
        /// <param name="creds">The creds.</param>
        /// <param name="props">The sync.</param>
        /// <param name="customFields">The custom fields.</param>
        /// <returns></returns>
        public static bool SyncVMFolder(IWin32Window owner, IBaseItem folderParams, CredentialsParameter creds,
            object props, ConnectionCustomFieldsSettings customFields)
        {

            // für datenhaltung
            List<SyncParameter> sourceFolders = new List<SyncParameter>();

            // esx spezifische Werte
            // ReSharper disable once InconsistentNaming
            DataObjects.EsxSyncProperties esxProps = null;
            // ReSharper disable once InconsistentNaming
            DataObjects.HyperVSyncProperties hvProps = null;

            // options collects the delete and destination choices from the props. specialParams is
            // passed by ref to SyncSubObjects and then read by _AddHyperVHostsToConnections.
            SyncOptions options = new SyncOptions();
            Dictionary<Guid, string> specialParams;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                

                // ve carries the connection data that both environment types are built from.
                prileno.cysaNex.VirtualEnvironment ve = new prileno.cysaNex.VirtualEnvironment();
                ve.DisplayName = folderParams.Text; 
                // The stored password is turned into clear text here, which is why prompting
                // credentials are refused by the callers.
                ve.Password = prileno.vSIT2.vSecureIT2.GetClearTextPassword(creds.CredentialsProperties.Password);
                // With a domain the user name becomes domain backslash user, e.g. domain "corp"
                // and user "admin" give "corp\admin"; otherwise the bare user name is used.
                if (!string.IsNullOrEmpty(creds.CredentialsProperties.Domain))
                {
                    ve.Username = creds.CredentialsProperties.Domain + "\\" + creds.CredentialsProperties.Username;
                }
                else
                {
                    ve.Username = creds.CredentialsProperties.Username;
                }

                // At most one of allMachines (host layout) and vmsAndTemplatesView (inventory
                // tree) gets filled. If props is neither known type, the defaults leave syncType
                // at HostAndClusters with allMachines null, and the run ends with the no-objects
                // message.
                Dictionary<string, prileno.cysaNex.VirtualMachine> allMachines = null;
                prileno.cysaNex.VEStructureItem vmsAndTemplatesView = null;
                DataObjects.SyncType syncType = DataObjects.SyncType.HostAndClusters;
                DataObjects.SyncMapping mapping = DataObjects.SyncMapping.NameName;
                bool flatSync = false;

                if (props is DataObjects.EsxSyncProperties)
                {
                    esxProps = (DataObjects.EsxSyncProperties)props;
                    
                    // TrimEnd drops trailing whitespace from the host address.
                    ve.ServerAddress = esxProps.EsxHost.TrimEnd();
                    syncType = esxProps.SyncType;
                    options.DeleteOption = esxProps.DeleteOption;
                    options.IgnoreDestination = esxProps.IgnoreDestinationStructure;
                    mapping = esxProps.Mapping;
                    flatSync = esxProps.FlatSync;
                    prileno.cysaNex.vVM.ESXEnvironment esxEnv = new prileno.cysaNex.vVM.ESXEnvironment(ve);
                    
                    // A hosts-and-clusters sync loads a flat machine dictionary; any other ESX
                    // sync type loads the VMs-and-templates tree.
                    if (esxProps.SyncType == DataObjects.SyncType.HostAndClusters)
                    {
                        allMachines = esxEnv.GetVirtualMachines(true);
                    }
                    else
                    {
                        vmsAndTemplatesView = esxEnv.GetVmAndTemplatesView(null, true);
                    }
                        
                }

                else if (props is DataObjects.HyperVSyncProperties)
                {
                    hvProps = (DataObjects.HyperVSyncProperties)props;
                    ve.ServerAddress = hvProps.HyperVHost.TrimEnd();
                    syncType = hvProps.SyncType;

                    options.DeleteOption = hvProps.DeleteOption;
                    // Hyper-V sets IgnoreDestinationField directly, which later switches off the
                    // destination column.
                    options.IgnoreDestinationField = hvProps.IgnoreDestination;
                    flatSync = hvProps.FlatSync;

                    prileno.cysaNex.vMSH.MSHEnvironment hypervEnv = new prileno.cysaNex.vMSH.MSHEnvironment(ve);
                    // The Hyper-V environment is connected explicitly before its machines are
                    // read.
                    hypervEnv.ConnectEnvironment4Job(ve);
                    // No inventory tree is loaded for Hyper-V. Any sync type other than Hosts
                    // leaves vmsAndTemplatesView null and ends with the "no valid server" message.
                    if (hvProps.SyncType == DataObjects.SyncType.HostAndClusters)
                    {
                        allMachines = hypervEnv.GetVirtualMachines(true);
                    }
                }

                #region lese esx server
                // Host layout: one connection folder per host holding that host's machines, or
                // every machine directly in the top list when flatSync is on.
                if (syncType == DataObjects.SyncType.HostAndClusters)
                {
                    if (allMachines == null)
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.NoObjectsInVirtualSystem);
                        return false;
                    }
                    

                    foreach (prileno.cysaNex.VirtualMachine vm in allMachines.Values)
                    {

                        string hostIdent;
                        // Machines without a host are skipped entirely.
                        if (vm.VMHost != null)
                        {
                            // ESX folders are keyed by the host identifier and Hyper-V folders by
                            // the host name, and that key is what the Find below matches.
                            hostIdent = vm.VMHost.HostIdentifier;

                            if (props is DataObjects.HyperVSyncProperties)
                            {
                                hostIdent = vm.VMHost.Name;
                            }

                            // Reuses the folder already built for this host so each host appears
                            // once. With flatSync the folder is built but never added, so Find
                            // does not see it and a new one is made for every machine.
                            SyncParameter hostSource = sourceFolders.Find(cp => cp.ExternalIdentifier == hostIdent);
                            if (hostSource == null)
                            {
                                hostSource = new SyncParameter();
                                hostSource.ExternalIdentifier = hostIdent;
                                hostSource.Name = vm.VMHost.Name;
                                hostSource.NodeTypeId = NodeTypeIds.FolderConnections;
                                if (!flatSync)
                                    sourceFolders.Add(hostSource);
                            }

                            if (hostSource.Childs == null)
                            {
                                hostSource.Childs = new List<SyncParameter>();
                            }

                            // ComputerName starts as the VM name and is replaced by the guest's
                            // host name when the guest reports one.
                            SyncParameter source = new SyncParameter();
                            source.Name = vm.Name;
                            source.ComputerName = vm.Name;
                            if (!string.IsNullOrEmpty(vm.OSHostName))
                                source.ComputerName = vm.OSHostName;

                            if (vm.NetworkAdapter != null && vm.NetworkAdapter.Count > 0)
                            {
                                bool firstFound = false;
                                foreach (prileno.welroNo.Networking.NetworkAdapter a in vm.NetworkAdapter.Values)
                                {
                                    if (!firstFound)
                                    {
                                        source.MACAddress = a.MACAddress;

                                        if (mapping == DataObjects.SyncMapping.NameIPv4 && !string.IsNullOrEmpty(a.IP_v4))
                                        {
                                            source.ComputerName = a.IP_v4;
                                        }
                                        source.IPv4 = a.IP_v4;
                                        firstFound = true;
                                    }
                                    else
                                    {
                                        // Later addresses are added as they are, empty ones
                                        // included.
                                        source.AdditionalIPv4.Add(a.IP_v4);
                                    }
                                }
                            }

                            // The VM identifier becomes ExternalIdentifier; options.SyncExternalId
                            // is set to true before the tree is written.
                            source.ExternalIdentifier = vm.Identifier;
                            source.NodeTypeId = NodeTypeIds.Connection;
                            source.Description = vm.Description;
                            source.ConsoleIdentifier = vm.ConsoleIdentifier;
                            source.HostIdentifier = vm.VMHost.Name;

                            // Protocol and custom fields are set only for ESX; Hyper-V connections
                            // keep whatever protocol SyncParameter holds by default.
                            if (esxProps != null)
                            {
                                source.Protocol = ConnectionProtocols.RDP;
                                if (((DataObjects.EsxSyncProperties)props).ProtocolMapping ==
                                    DataObjects.ProtocolMapping.WindowsOthers)
                                {
                                    // The comparison ignores case, so "Microsoft Windows Server"
                                    // matches. A known non-Windows OS gets SSH, and an unknown
                                    // or empty OS falls back to RDP.
                                    if (!string.IsNullOrEmpty(vm.OSSystemname) &&
                                        vm.OSSystemname.ToLower().Contains("windows"))
                                        source.Protocol = ConnectionProtocols.RDP;
                                    else if (!string.IsNullOrEmpty(vm.OSSystemname))
                                        source.Protocol = ConnectionProtocols.SSH;
                                    else
                                        source.Protocol = ConnectionProtocols.RDP;
                                }
                                // Each custom column is filled only when the props name a field
                                // for it and the settings' text for that column is non-empty;
                                // GetESXField then reads the value from the VM.
                                if (customFields != null && customFields.UseForESXSync)
                                {
                                    if (!string.IsNullOrEmpty(esxProps.Custom1) &&
                                        !string.IsNullOrEmpty(customFields.Custom1Text))
                                        source.Custom1 = GetESXField(esxProps.Custom1, vm);
                                    if (!string.IsNullOrEmpty(esxProps.Custom2) &&
                                        !string.IsNullOrEmpty(customFields.Custom2Text))
                                        source.Custom2 = GetESXField(esxProps.Custom2, vm);
                                    if (!string.IsNullOrEmpty(esxProps.Custom3) &&
                                        !string.IsNullOrEmpty(customFields.Custom3Text))
                                        source.Custom3 = GetESXField(esxProps.Custom3, vm);
                                }
                            }

                            // In flat mode the connection goes straight into the top list;
                            // otherwise it goes under its host folder.
                            if (flatSync)
                                sourceFolders.Add(source);
                            else
                                hostSource.Childs.Add(source);
                        }
                    }

                }
                #endregion

                #region VMware
                else
                {
                    // A null tree ends the run with the no-valid-server message before anything is
                    // written.
                    if (vmsAndTemplatesView == null)
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Properties.Resources.NoValidEsxServer);
                        return false;
                    }

                    // The walk starts at the root node with no parent folder, so top-level nodes
                    // land directly in sourceFolders.
                    if(vmsAndTemplatesView != null)
                        AddSyncObjectToList(sourceFolders, vmsAndTemplatesView, null, mapping,
                            props,
                            customFields); 
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors while connecting or reading are reported here. The finally block resets
                // the cursor on every path, including the early returns above.
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.Sync_Error, ex);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Reading is done; from here the collected tree is written to the data store.
            options.SyncExternalId = true;

            // SyncSubObjects and the host property stamping share one transaction, ended with true
            // on success and with false when either throws.
            CloudAdminCommon.Access.DataAccessor.StartTransaction();

            specialParams = new Dictionary<Guid, string>();
            // Starts from the VM column set. For ESX, each custom column is switched off when
            // custom fields are disabled or the props name no field for it.
            SyncColumns sc = SyncColumns.GetVMSyncColumns();
            if (esxProps != null)
            {
                if (customFields == null || string.IsNullOrEmpty(esxProps.Custom1))
                    sc.ConnectionCustom1 = false;
                if (customFields == null || string.IsNullOrEmpty(esxProps.Custom2))
                    sc.ConnectionCustom2 = false;
                if (customFields == null || string.IsNullOrEmpty(esxProps.Custom3))
                    sc.ConnectionCustom3 = false;
            }

            // Only the IgnoreDestinationField flag is checked here, and only the Hyper-V branch
            // sets it.
            if (options.IgnoreDestinationField)
                sc.ConnectionDestination = false;

            try
            {
                // The whole tree goes under folderParams in one call, and specialParams comes back
                // by ref for the Hyper-V step.
                ConnectionSyncHelper.SyncSubObjects(owner, folderParams, sourceFolders, options,
                    sc, ref specialParams, true);

                // After the sync, every item under the folder is stamped recursively with host
                // properties pointing back to this folder.
                if (props is DataObjects.EsxSyncProperties)
                {
                    _AddEsxHostsToConnections(folderParams, folderParams);
                }
                else
                {
                    _AddHyperVHostsToConnections(folderParams, folderParams, specialParams);
                }

                CloudAdminCommon.Access.DataAccessor.EndTransaction(true);
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error,
                    Properties.Resources.Sync_Error, ex);
                CloudAdminCommon.Access.DataAccessor.EndTransaction(false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Four names map to built-in VM values; any other name is looked up in the VM's custom
        /// fields, and a name found in neither gives an empty string. Example: "ToolsVersion"
        /// returns machine.ToolsVersion, and a field named "Owner" returns CustomFields["Owner"]
        /// when present.
        /// </summary>
        private static string GetESXField(string fieldName, prileno.cysaNex.VirtualMachine machine)
        {
            if (fieldName == "Memory")
                return machine.Memory.ToString();
            if (fieldName == "ToolsStatus")
                return machine.ToolsStatus.ToString();
            if (fieldName == "ToolsVersion")
                return machine.ToolsVersion;
            if (fieldName == "GuestOSFullname")
                return machine.OSSystemname;

            if (machine.CustomFields.ContainsKey(fieldName))
                return machine.CustomFields[fieldName];

            return string.Empty;
        }

        /// <summary>
        /// Handles one inventory node. Folders, clusters, datacenters, host systems and resource
        /// pools become connection folders; any other node type is ignored along with its subtree.
        /// The node's VMs become connections, and its child nodes are handled recursively with this
        /// folder as their parent.
        /// </summary>
        private static void AddSyncObjectToList(List<SyncParameter> sourceFolders,
            prileno.cysaNex.VEStructureItem child, SyncParameter folderToAdd, DataObjects.SyncMapping mapping,
            object props, ConnectionCustomFieldsSettings customFields)
        {
            // Whatver it is, it's a folder, so we add it to the folder collection and the treeview (if it's root)
            if (child.MyType == prileno.cysaNex.VEStructureTypes.VMFolder || child.MyType == prileno.cysaNex.VEStructureTypes.Cluster ||
                child.MyType == prileno.cysaNex.VEStructureTypes.Datacenter || child.MyType == prileno.cysaNex.VEStructureTypes.HostSystem ||
                child.MyType == prileno.cysaNex.VEStructureTypes.ResourcePool)
            {
                // Search for folder already existing
                SyncParameter newFolderParam = sourceFolders.Find(cp => cp.ExternalIdentifier == child.Identifier);
                // Only the top list is searched, so a nested node whose identifier matches a
                // top-level folder reuses that folder and is not added under its parent again.
                if (newFolderParam == null)
                {
                    newFolderParam = new SyncParameter();
                    newFolderParam.ExternalIdentifier = child.Identifier;
                    newFolderParam.Name = child.Name;
                    newFolderParam.NodeTypeId = NodeTypeIds.FolderConnections;

                    // Add the Folder to the next higher folder
                    if (folderToAdd != null)
                    {
                        // The parent's Childs list was created in the parent's own call before it
                        // recursed, so it is not null here.
                        folderToAdd.Childs.Add(newFolderParam);
                    }
                    else
                    {
                        sourceFolders.Add(newFolderParam);
                    }
                }

                // Make sure, the root node can hold the connections
                if (newFolderParam.Childs == null)
                {
                    newFolderParam.Childs = new List<SyncParameter>();
                }

                // Add the connections to the new folder if it's there
                if (child.VMsAndTemplates != null)
                {
                    foreach (prileno.cysaNex.VEStructureItem vi in child.VMsAndTemplates.Values)
                    {
                        // Each VM entry starts as a connection named after the entry, with the
                        // entry name as computer name.
                        SyncParameter paConn = new SyncParameter();
                        paConn.Name = vi.Name;
                        paConn.ComputerName = vi.Name;
                        paConn.ExternalIdentifier = vi.Identifier;
                        paConn.NodeTypeId = NodeTypeIds.Connection;

                        // The VM object, when present, sits under the "VirtualMachine" key.
                        // Without it the connection keeps only name, computer name, identifier and
                        // node type.
                        if (vi.Properties != null && vi.Properties["VirtualMachine"] != null)
                        {
                            // Any exception while reading the VM is swallowed, and the connection
                            // is still added with the values set so far.
                            try
                            {
                                prileno.cysaNex.VirtualMachine vm = (prileno.cysaNex.VirtualMachine)vi.Properties["VirtualMachine"];
                                if (!string.IsNullOrEmpty(vm.OSHostName))
                                    paConn.ComputerName = vm.OSHostName;
                                paConn.Description = vm.Description;

                                if (vm.NetworkAdapter != null && vm.NetworkAdapter.Count > 0)
                                {
                                    bool firstFound = false;
                                    foreach (prileno.welroNo.Networking.NetworkAdapter a in vm.NetworkAdapter.Values)
                                    {
                                        if (!firstFound)
                                        {
                                            paConn.MACAddress = a.MACAddress;
                                            if (mapping == DataObjects.SyncMapping.NameIPv4 && !string.IsNullOrEmpty(a.IP_v4))
                                            {
                                                paConn.ComputerName = a.IP_v4;
                                            }
                                            paConn.IPv4 = a.IP_v4;
                                            firstFound = true;
                                        }
                                        else
                                        {
                                            paConn.AdditionalIPv4.Add(a.IP_v4);
                                        }
                                    }
                                }

                                // Same protocol and custom field rules as the host layout in
                                // SyncVMFolder, applied only for ESX props.
                                if (props != null && props is DataObjects.EsxSyncProperties)
                                {
                                    paConn.Protocol = ConnectionProtocols.RDP;
                                    if (((DataObjects.EsxSyncProperties) props).ProtocolMapping == DataObjects.ProtocolMapping.WindowsOthers)
                                    {
                                        if (!string.IsNullOrEmpty(vm.OSSystemname) && vm.OSSystemname.ToLower().Contains("windows"))
                                            paConn.Protocol = ConnectionProtocols.RDP;
                                        else if (!string.IsNullOrEmpty(vm.OSSystemname))
                                            paConn.Protocol = ConnectionProtocols.SSH;
                                        else
                                            paConn.Protocol = ConnectionProtocols.RDP;
                                    }
                                    if (customFields != null && customFields.UseForESXSync)
                                    {
                                        DataObjects.EsxSyncProperties esxProps = (DataObjects.EsxSyncProperties) props;
                                        if (!string.IsNullOrEmpty(esxProps.Custom1) && !string.IsNullOrEmpty(customFields.Custom1Text))
                                            paConn.Custom1 = GetESXField(esxProps.Custom1, vm);
                                        if (!string.IsNullOrEmpty(esxProps.Custom2) && !string.IsNullOrEmpty(customFields.Custom2Text))
                                            paConn.Custom2 = GetESXField(esxProps.Custom2, vm);
                                        if (!string.IsNullOrEmpty(esxProps.Custom3) && !string.IsNullOrEmpty(customFields.Custom3Text))
                                            paConn.Custom3 = GetESXField(esxProps.Custom3, vm);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // This runs after the try block, so every VM entry yields a connection
                        // even when reading its details failed.
                        newFolderParam.Childs.Add(paConn);
                    }
                }

                // Process additional Folders
                if (child.Childs != null)
                {
                    // Child nodes are handled with this folder as parent, so the SyncParameter
                    // tree mirrors the inventory tree.
                    foreach (prileno.cysaNex.VEStructureItem vi in child.Childs.Values)
                    {
                        AddSyncObjectToList(sourceFolders, vi, newFolderParam, mapping, props, customFields);
                    }
                }
            }
        }

        /// <summary>
        /// Walks every item under parentItem, descending through connection folders, and gives each
        /// one an EsxMachineProperties whose EsxHostId is sourceItem's id. sourceItem stays the
        /// synced top folder throughout, and folders are stamped as well as connections.
        /// </summary>
        private static void _AddEsxHostsToConnections(IBaseItem sourceItem, IBaseItem parentItem)
        {

            foreach (IBaseItem item in CloudAdminCommon.Access.DataAccessor.BaseItemGetChilds(parentItem.ItemId))
            {
                DataObjects.EsxMachineProperties esxProps = new DataObjects.EsxMachineProperties();
                esxProps.EsxHostId = sourceItem.ItemId;

                string propsData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(DataObjects.EsxMachineProperties), esxProps);
                string oldProps = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, item.NodeTypeId,
                    NodeRolePropertyIds.VMware_Connection);

                // The new XML is compared with the stored string, so items whose properties are
                // unchanged are not written again.
                if (!propsData.Equals(oldProps))
                {
                    PropertiesItemData itemData = new PropertiesItemData();
                    itemData.ItemId = item.ItemId;
                    itemData.PropertiesId = NodeRolePropertyIds.VMware_Connection;
                    itemData.XmlData = propsData;

                    CloudAdminCommon.Access.DataAccessor.PropertiesSet(item, itemData);
                }

                if (item.NodeTypeId == NodeTypeIds.FolderConnections)
                {
                    // The recursion keeps the original sourceItem, so nested items also point to
                    // the top folder.
                    _AddEsxHostsToConnections(sourceItem, item);
                }
            }
        }

        /// <summary>
        /// Hyper-V version of the stamping walk. It also copies per-item console and real-host
        /// values out of specialParams, keyed by item id.
        /// </summary>
        private static void _AddHyperVHostsToConnections(IBaseItem sourceItem, IBaseItem parentItem,
            Dictionary<Guid, string> specialParams)
        {
            foreach (IBaseItem item in CloudAdminCommon.Access.DataAccessor.BaseItemGetChilds(parentItem.ItemId))
            {
                DataObjects.HyperVMachineProperties hvProps = new DataObjects.HyperVMachineProperties();
                hvProps.HyperVHostId = sourceItem.ItemId;

                if (specialParams.ContainsKey(item.ItemId))
                {
                    try
                    {
                        // The value is split at "|": part 0 is the console identifier and part 1
                        // the real host, e.g. "abc|HV01" gives "abc" and "HV01". A value without
                        // "|" sets the console identifier, then throws on index 1, and the catch
                        // leaves HyperVRealHost unset.
                        string[] specVal = specialParams[item.ItemId].Split('|');
                        hvProps.ConsoleIdentifier = specVal[0];
                        hvProps.HyperVRealHost = specVal[1];
                    }
                    catch (Exception)
                    {
                    }
                }

                string propsData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(DataObjects.HyperVMachineProperties), hvProps);
                string oldData = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, item.NodeTypeId,
                    NodeRolePropertyIds.HyperV_Connection);

                // Properties are written only when the serialized XML differs from what is stored.
                if (!propsData.Equals(oldData))
                {
                    PropertiesItemData itemData = new PropertiesItemData();
                    itemData.ItemId = item.ItemId;
                    itemData.PropertiesId = NodeRolePropertyIds.HyperV_Connection;
                    itemData.XmlData = propsData;
                    CloudAdminCommon.Access.DataAccessor.PropertiesSet(item, itemData);
                }

                if (item.NodeTypeId == NodeTypeIds.FolderConnections)
                {
                    _AddHyperVHostsToConnections(sourceItem, item, specialParams);
                }
            }
        }

#endregion

        #region klasse

        /// <summary>
        /// Pairs a host with a dictionary of its machines keyed by string.
        /// </summary>
        public class VMHostStructure
        {
            public prileno.cysaNex.VEHost Host;
            public Dictionary<string, prileno.cysaNex.VirtualMachine> Machines;
        }

        #endregion
    }
}
