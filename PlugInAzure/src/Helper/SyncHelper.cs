/*
 * Synchronizes a folder item's connection tree with Azure VMs, taken either from the
 * subscription's resource groups or from a Bastion. Both sync methods follow the same sequence.
 * They load the start item, log a start message and build a list of SyncParameter nodes. They then
 * apply the list through ConnectionSyncHelper.SyncSubObjects inside a data transaction, stamp
 * LastSync and save the properties back onto the item as XML. CreateAzureSourceStructureList
 * builds the Azure list as one folder per matching resource group holding its VMs, or as the bare
 * VMs when the sync is flat. Any exception is logged, the transaction is closed with
 * EndTransaction(false), and false is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Azure.Core;
using Azure.ResourceManager.Compute;
using Azure.ResourceManager.Network;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using PlugInAzure.DataObjects;
using PlugInAzure.Properties;
using Azure.ResourceManager.Resources;

namespace PlugInAzure.Helper
{
    public class SyncHelper
    {
        /// <summary>
        /// Returns true only after the sync, the property save and the optional tree refresh have
        /// all completed; every exception is caught and turned into false.
        /// </summary>
        public async Task<bool> SyncAzure(IWin32Window owner, Guid startItemId, AzureSyncProperties props, bool showMessage = true)
        {
            IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);
            MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information,
                string.Empty, string.Format(Resources.SyncAzureStart, startItem.Text), false);

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                AzureAccessHelper azureHelper = new AzureAccessHelper();
                // Must run before CreateAzureSourceStructureList, which reads every resource
                // through this helper's ArmClient.
                azureHelper.Initialize(props.TenantId, props.SubscriptionId, props.ClientId, false);

                List<SyncParameter> sourceStructureList = await CreateAzureSourceStructureList(props, azureHelper);
                if (sourceStructureList == null)
                {
                    return false;
                }

                // Sync...
                SyncOptions options = new SyncOptions
                {
                    DeleteOption = props.DeleteOption,
                    ImportOnly = false,
                    IgnoreDestination = true
                };

                // The transaction is committed with EndTransaction(true) only if SyncSubObjects
                // returns without throwing.
                DataAccessor.StartTransaction();
                // refPath starts null and is passed by reference for SyncSubObjects to fill;
                // nothing here reads it afterwards.
                Dictionary<Guid, string> refPath = null;
                // Azure and Bastion syncs both use this Azure column set.
                SyncColumns syncColumns = SyncColumns.GetAzureSyncColumns();
                ConnectionSyncHelper.SyncSubObjects(owner, startItem, sourceStructureList, options, syncColumns, ref refPath,
                    showMessage);
                DataAccessor.EndTransaction(true);

                // Save properties
                props.LastSync = DateTime.UtcNow;
                // LastSync is set just before serialization, so the stored XML carries this run's
                // UTC time.
                PropertiesItemData itemData = new PropertiesItemData
                {
                    ItemId = startItemId,
                    PropertiesId = NodeRolePropertyIds.Sync_Folder_Azure,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(AzureSyncProperties), props)
                };
                DataAccessor.PropertiesSet(startItem, itemData);
                // The tree lists are refreshed only when not running in silent mode.
                if (!ConfigDataAccessor.RunInSilentMode)
                {
                    DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
                }
            }
            catch (Exception ex)
            {
                // This call also runs when the exception came before StartTransaction, for example
                // from Initialize or while listing Azure resources.
                DataAccessor.EndTransaction(false);
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, "Error on executing sync operation", ex);
                return false;
            }
            finally
            {
                // The cursor is reset on every exit, including the early returns inside the try
                // block.
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Follows the same flow as SyncAzure but runs synchronously and takes its source list from
        /// BastionAccessHelper.GetBastionVMs. A missing BastionName is reported as a warning and
        /// returns false before the start item is even loaded.
        /// </summary>
        public bool SyncBastion(IWin32Window owner, Guid startItemId, BastionSyncProperties props, bool showMessage = true)
        {
            if (string.IsNullOrEmpty(props.BastionName))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Warning, Resources.SyncBastion, Resources.NoBastionNameSpecified, true);
                return false;
            }
            IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);
            MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information,
                string.Empty, string.Format(Resources.SyncBastionStart, startItem.Text), false);

            try
            {
                BastionAccessHelper helper = new BastionAccessHelper(owner);
                Cursor.Current = Cursors.WaitCursor;

                // Without a login, the sync ends with false before any data or transaction is
                // touched.
                if (!helper.IsAzureLoggedIn())
                {
                    return false;
                }

                List<SyncParameter> sourceStructureList = helper.GetBastionVMs(props);
                if (sourceStructureList == null)
                {
                    return false;
                }

                // Sync...
                SyncOptions options = new SyncOptions
                {
                    DeleteOption = props.DeleteOption,
                    ImportOnly = false,
                    IgnoreDestination = true,
                    SyncExternalId = props.Mapping == BastionSyncProperties.SyncField.ResourceId
                };

                // The options above set SyncExternalId only when props.Mapping is ResourceId,
                // which is their one difference from SyncAzure.
                DataAccessor.StartTransaction();
                Dictionary<Guid, string> refPath = null;
                SyncColumns syncColumns = SyncColumns.GetAzureSyncColumns();
                ConnectionSyncHelper.SyncSubObjects(owner, startItem, sourceStructureList, options, syncColumns, ref refPath,
                    showMessage);
                DataAccessor.EndTransaction(true);

                // Save properties
                props.LastSync = DateTime.UtcNow;
                // These settings are stored under the Bastion property id, apart from Azure sync
                // settings on the same item.
                PropertiesItemData itemData = new PropertiesItemData
                {
                    ItemId = startItemId,
                    PropertiesId = NodeRolePropertyIds.Sync_Folder_Bastion,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BastionSyncProperties), props)
                };
                DataAccessor.PropertiesSet(startItem, itemData);
                if (!ConfigDataAccessor.RunInSilentMode)
                {
                    DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
                }
            }
            catch (Exception ex)
            {
                DataAccessor.EndTransaction(false);
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, "Error on executing sync operation", ex);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Each selected resource group becomes a folder node, and each of its VMs becomes a
        /// connection node named after the VM. The connection's IPv4 comes from a public address on
        /// the VM's first network interface.
        /// </summary>
        private async Task<List<SyncParameter>> CreateAzureSourceStructureList(AzureSyncProperties props, AzureAccessHelper azureHelper)
        {
            List<SyncParameter> syncList = new List<SyncParameter>();
            // Groups are listed from the ArmClient's default subscription.
            ResourceGroupCollection rgs = azureHelper.ArmClient.GetDefaultSubscription().GetResourceGroups();
            foreach (ResourceGroupResource resourceGroup in rgs)
            {
                // The filter keeps a group when the list is null or empty, or when some entry's Id
                // matches the group's resource Id.
                if (props.ResourceGroups == null ||
                    props.ResourceGroups.Count <= 0 ||
                    (props.ResourceGroups.Find(group => resourceGroup.Id == group.Id) != null))
                {
                    // Create folder node
                    SyncParameter syncParam = new SyncParameter()
                    {
                        ExternalIdentifier = resourceGroup.Id,
                        ImageId = ImageIds.Folder,
                        NodeTypeId = NodeTypeIds.FolderConnections,
                        Name = resourceGroup.Data.Name,
                    };

                    var vms = resourceGroup.GetVirtualMachines();

                    foreach (VirtualMachineResource vm in vms)
                    {
                        var childParam = new SyncParameter()
                        {
                            ExternalIdentifier = vm.Id,
                            ImageId = ImageIds.Connection,
                            Name = vm.Data.Name,
                            ComputerName = vm.Data.Name,
                            NodeTypeId = NodeTypeIds.Connection
                        };

                        // Only the first network interface is read; a VM with no interface makes
                        // First throw, which ends the whole sync through SyncAzure's catch.
                        var networkInterfaceId = vm.Data.NetworkProfile.NetworkInterfaces.First().Id;
                        var networkInterface = vm.Data.NetworkProfile.NetworkInterfaces.First();

                        // Each interface and public address is fetched with its own awaited
                        // request, one VM after another.
                        var ni = await azureHelper.ArmClient.GetNetworkInterfaceResource(networkInterfaceId).GetAsync();
                        var ipconfigs = ni.Value.Data.IPConfigurations;
                        // When several IP configurations carry public addresses, the last one
                        // overwrites the others; with none, IPv4 stays unset.
                        foreach (var ipconfig in ipconfigs)
                        {
                            if (ipconfig.PublicIPAddress != null)
                            {
                                var pip = await azureHelper.ArmClient.GetPublicIPAddressResource(ipconfig.PublicIPAddress.Id).GetAsync();
                                childParam.IPv4 = pip.Value.Data.IPAddress;
                            }
                        }

                        // In flat mode the folder's Childs stays null, so the folder itself is
                        // later dropped.
                        if (props.FlatSync)
                        {
                            syncList.Add(childParam);
                        }
                        else
                        {
                            if (syncParam.Childs == null)
                            {
                                syncParam.Childs = new List<SyncParameter>();
                            }
                            syncParam.Childs.Add(childParam);
                        }
                    }
                    // Only folders that received VMs are added, so empty groups, and every group
                    // in flat mode, produce no folder.
                    if (syncParam.Childs != null && syncParam.Childs.Count > 0)
                    {
                        syncList.Add(syncParam);
                    }
                }
            }

            return syncList;
        }
    }
}
