/*
 * Shared helpers for the inventory-server tests. Seed copies vcenter.json into a new temp folder
 * and names that folder in VIM25_INVENTORY_DIR, and Folder with Properties builds a sync folder
 * and its login credential. Item and Parent look up synced items by their text, Remove cuts a
 * machine out of the inventory file, and PowerState asks the server directly through VimService.
 * Seed must run first, since Inventory stays null until then. EsxMenu clicks the plug-in's
 * administration menu and reads its resource strings.
 */
using System;
using System.IO;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Access;
using CloudAdminConsole.Tests;
using PlugInVMware.DataObjects;
using prileno.vSIT2;
using SyncPlugIns.Tests;
using Vim25Api;
using Xunit;

namespace VMwareEsx.Tests
{
    /// <summary>
    /// A vCenter server of the vSphere stand-in: vcenter.json (datacenter Berlin, hosts esx01.lab and
    /// esx02.lab, the machines web01 in folder Web and db01) copied to a fresh folder that
    /// VIM25_INVENTORY_DIR names, and a sync folder for it.
    /// </summary>
    internal static class Esx
    {
        public const string Host = "vcenter.lab";
        public const string User = "administrator@vsphere.local";
        public const string Password = "Secret1!";

        public static string Inventory { get; private set; }

        public static void Seed()
        {
            // Each call makes a fresh GUID-named folder, so edits that Remove and the console test
            // make in one test never reach the next. The file inside is named after Host.
            string folder = Path.Combine(Path.GetTempPath(), "vim25-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Inventory = Path.Combine(folder, Host + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vcenter.json"), Inventory);
            // The variable is process-wide, so it stays in force until the next Seed replaces it.
            Environment.SetEnvironmentVariable("VIM25_INVENTORY_DIR", folder);
        }

        /// <summary>Removes the machine from the server's inventory file.</summary>
        public static void Remove(string vmId)
        {
            string json = File.ReadAllText(Inventory);
            // Finds the machine's entry by its exact leading text: four spaces of indent, then the
            // type and id keys in this order. If that text is missing, start is -1 and the Remove
            // call below throws.
            int start = json.IndexOf("    { \"type\": \"VirtualMachine\", \"id\": \"" + vmId + "\"");
            // The start of the next entry marks where this one ends. -1 means this is the last
            // entry in the array.
            int end = json.IndexOf("\n    {", start + 1);
            // For an entry in the middle, everything through the newline before the next entry is
            // cut. For the last entry, everything up to the array's closing line is cut, which
            // leaves the previous entry's trailing comma behind.
            json = end < 0 ? json.Remove(start, json.LastIndexOf("\n  ]") - start) : json.Remove(start, end + 1 - start);
            // Drops that dangling comma before the closing bracket so the file stays valid JSON.
            File.WriteAllText(Inventory, json.Replace("} },\n  ]", "} }\n  ]"));
            // Sets the write time a second ahead, so it is strictly later than the previous write
            // even when both fall within one second.
            File.SetLastWriteTimeUtc(Inventory, DateTime.UtcNow.AddSeconds(1));
        }

        public static BaseItem Folder(EsxSyncProperties properties, string password = Password, string user = User)
        {
            BaseItem login = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "vCenter login", NodeRolePropertyIds.CredentialProperties,
                new CredentialsProperties { Username = user, Password = vSecureIT2.SetClearTextPassword(password) });
            // Writes the credential's id into the caller's properties object, which changes the
            // instance that was passed in.
            properties.CredId = login.ItemId;
            return SyncPage.AddFolder(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, NodeRoleIds.Virtualization_VMware, "vCenter", NodeRolePropertyIds.VMware_Folder_Sync, properties);
        }

        public static EsxSyncProperties Properties(SyncType type, string host = Host)
        {
            // Defaults are name-to-name mapping, WindowsOthers protocol mapping, and Delete so
            // machines gone from the inventory are dropped on the next sync.
            return new EsxSyncProperties { EsxHost = host, SyncType = type, Mapping = SyncMapping.NameName, ProtocolMapping = ProtocolMapping.WindowsOthers, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
        }

        public static IBaseItem Item(Guid folderId, string name)
        {
            // Single throws when no item, or more than one item, at any depth below the folder has
            // this text.
            return DataAccessor.BaseItemGetAllChilds(folderId).Single(child => child.Text == name);
        }

        public static string Parent(Guid folderId, string name)
        {
            return DataAccessor.BaseItemGet(Item(folderId, name).ParentItemId).Text;
        }

        /// <summary>The machine's power state as the server holds it now.</summary>
        public static VirtualMachinePowerState PowerState(string vmId)
        {
            // Opens its own session, separate from the plug-in's, and logs out before returning.
            VimService service = new VimService { Url = "https://" + Host + "/sdk" };
            ServiceContent content = service.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            service.Login(content.sessionManager, User, Password, null);
            // One filter for one property of one machine. The result is cast from the first
            // property of the first returned object.
            ObjectContent[] vm = service.RetrieveProperties(content.propertyCollector, new[] { new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = "VirtualMachine", pathSet = new[] { "runtime.powerState" } } },
                objectSet = new[] { new ObjectSpec { obj = new ManagedObjectReference { type = "VirtualMachine", Value = vmId } } }
            } });
            service.Logout(content.sessionManager);
            return (VirtualMachinePowerState)vm[0].propSet[0].val;
        }
    }
}

namespace VMwareEsx.Tests
{
    internal static class EsxMenu
    {
        /// <summary>
        /// Selects the connection in the navigation tree and clicks the item of its VMware
        /// administration menu, answering the confirmation with Yes; returns the boxes' texts.
        /// </summary>
        public static string[] Click(CloudAdminConsole.Desktop desktop, IBaseItem item, string caption)
        {
            // The tree is refreshed first so items a sync has just created can be selected.
            desktop.RefreshTreeLists();
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            // Exactly one submenu captioned as the administration menu must exist for the node, or
            // Single throws.
            DevExpress.Utils.Menu.DXSubMenuItem administration = PlugInAccessor.GetExtensionMenuItemsForNode(item, desktop.NavigationTreeList)
                .OfType<DevExpress.Utils.Menu.DXSubMenuItem>().Single(menu => menu.Caption == Resources.MenuItem_EsxAdministration);
            // Every box shown inside this block is answered with Yes, and its text is collected
            // for the return value.
            using (MessageBoxes boxes = new MessageBoxes(System.Windows.Forms.DialogResult.Yes))
            {
                administration.Items.OfType<DevExpress.Utils.Menu.DXMenuItem>().Single(menuEntry => menuEntry.Caption == caption).PerformClick();
                return boxes.Texts.ToArray();
            }
        }

        /// <summary>The plug-in's strings (PlugInVMware.Properties.Resources is internal).</summary>
        public static class Resources
        {
            /// <summary>
            /// Located through the assembly that defines EsxSyncProperties. GetString returns null
            /// for a name it does not hold.
            /// </summary>
            private static readonly System.Resources.ResourceManager Manager = new System.Resources.ResourceManager("PlugInVMware.Properties.Resources", typeof(EsxSyncProperties).Assembly);
            public static string MenuItem_EsxAdministration => Manager.GetString("MenuItem_EsxAdministration");
            public static string Get(string name) => Manager.GetString(name);
        }
    }
}
