using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// The plug-ins: assemblies "PlugIn*.dll" beside the program. Each public IPlugIn class in
    /// them is created once; what it offers (node types and relations, roles, role groups,
    /// property pages, protocols, security types) is registered with the CloudAdminAPI.Access
    /// registries, and the calls below are handed to the plug-ins that implement the matching
    /// interface. Plug-ins named by loaded plug-ins (IPlugInRegisterAdditionalPlugIns, which
    /// depends on the environment's settings) are loaded by InitializeExtensionPlugIns only.
    /// </summary>
    public class PlugInAccessor
    {
        private const string PlugInPattern = "PlugIn*.dll";

        private static readonly List<IPlugIn> m_PlugIns = new List<IPlugIn>();
        private static readonly List<string> m_LoadedFiles = new List<string>();
        private static string m_PlugInFolder;

        #region loading

        /// <summary>
        /// Loads the plug-ins beside the program.
        /// </summary>
        public static void Initialize()
        {
            RegisterBase();
            LoadFolder(Application.StartupPath);
        }

        /// <summary>
        /// Loads the plug-ins for the PowerShell module, which is not started from the program's
        /// folder: they are taken from the folder of this assembly.
        /// </summary>
        public static void InitializeForPS()
        {
            RegisterBase();
            LoadFolder(Path.GetDirectoryName(typeof(PlugInAccessor).Assembly.Location));
        }

        /// <summary>
        /// After the login: loads the assemblies the plug-ins ask for with the environment's
        /// settings, then tells every plug-in that loading is complete.
        /// </summary>
        public static void InitializeExtensionPlugIns()
        {
            foreach (IPlugInRegisterAdditionalPlugIns plugIn in GetPlugIns<IPlugInRegisterAdditionalPlugIns>())
            {
                foreach (string dllName in plugIn.RegisterPlugInDllNames() ?? new List<string>())
                    LoadAssembly(Path.Combine(m_PlugInFolder ?? Application.StartupPath, dllName));
            }
            foreach (IPlugInLoadAllComplete plugIn in GetPlugIns<IPlugInLoadAllComplete>())
                plugIn.PlugInsLoadComplete();
        }

        /// <summary>
        /// The node types, roles and property pages that are no plug-in's (BasePlugIn), once.
        /// </summary>
        private static void RegisterBase()
        {
            if (m_LoadedFiles.Contains(BasePlugIn.AssemblyFileName))
                return;
            m_LoadedFiles.Add(BasePlugIn.AssemblyFileName);
            Register(new BasePlugIn(), BasePlugIn.AssemblyFileName);
        }

        private static void LoadFolder(string folder)
        {
            m_PlugInFolder = folder;
            string[] files = Directory.GetFiles(folder, PlugInPattern);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            // an assembly named after another one (PlugInHttpChromium.dll after PlugInHttp.dll) extends
            // that plug-in and is loaded only when the plug-in names it (InitializeExtensionPlugIns)
            foreach (string file in files)
                if (!Array.Exists(files, cp => cp != file && Path.GetFileNameWithoutExtension(file).StartsWith(Path.GetFileNameWithoutExtension(cp), StringComparison.OrdinalIgnoreCase)))
                    LoadAssembly(file);
        }

        /// <summary>
        /// Creates the plug-ins of the assembly and registers what they offer. An assembly that
        /// cannot be loaded is left out (and traced); the others still load.
        /// </summary>
        private static void LoadAssembly(string file)
        {
            string name = Path.GetFileName(file);
            if (m_LoadedFiles.Exists(cp => string.Equals(cp, name, StringComparison.OrdinalIgnoreCase)) || !File.Exists(file))
                return;
            m_LoadedFiles.Add(name);

            try
            {
                Assembly assembly = Assembly.LoadFrom(file);
                foreach (Type type in assembly.GetExportedTypes())
                {
                    if (type.IsAbstract || !typeof(IPlugIn).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                        continue;
                    IPlugIn plugIn = (IPlugIn)Activator.CreateInstance(type);
                    Register(plugIn, file);
                    m_PlugIns.Add(plugIn);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.LogTraceEntry("PlugIn " + name + " not loaded: " + ex.Message);
            }
        }

        private static void Register(IPlugIn plugIn, string assemblyFile)
        {
            if (plugIn is IPlugInNodeTypes nodeTypes)
                foreach (INodeType nodeType in nodeTypes.GetPlugInNodeTypes() ?? new List<INodeType>())
                    NodeTypesAccessor.SetNodeType(nodeType);
            if (plugIn is IPlugInNodeRelations relations)
                foreach (INodeRelation relation in relations.GetPlugInNodeRelations() ?? new List<INodeRelation>())
                    NodeTypesAccessor.SetChildRelation(relation);
            if (plugIn is IPlugInNodeRoleGroups roleGroups)
                foreach (INodeRoleGroup group in roleGroups.GetPlugInNodeRoleGroups() ?? new List<INodeRoleGroup>())
                    NodeRolesAccessor.SetRoleCategoryGroup(group);
            if (plugIn is IPlugInNodeRoles roles)
                foreach (INodeRole role in roles.GetPlugInNodeRoles() ?? new List<INodeRole>())
                    NodeRolesAccessor.SetNodeRole(role);
            if (plugIn is IPlugInNodeRoleProperties pages)
            {
                foreach (INodeRoleProperties page in pages.GetPlugInNodeRoleProperties() ?? new List<INodeRoleProperties>())
                {
                    // the page's control is loaded from the plug-in's assembly
                    if (page is NodeRoleProperties nodeRoleProperties && string.IsNullOrEmpty(nodeRoleProperties.PropertyControlAssemblyName))
                        nodeRoleProperties.PropertyControlAssemblyName = assemblyFile;
                    NodeRolePropertiesAccessor.SetNodeTypeProperties(page);
                }
            }
            if (plugIn is IPlugInProtocols protocols)
                foreach (IConnectionProtocol protocol in protocols.GetPlugInProtocols() ?? new List<IConnectionProtocol>())
                    ConnectionProtocolsAccessor.SetProtocol(protocol);
            if (plugIn is IPlugInSecurityTypes securityTypes)
                foreach (ItemSecurityType securityType in securityTypes.GetPlugInSecurityTypes() ?? new List<ItemSecurityType>())
                    SecurityTypesAccessor.SecurityTypeSet(securityType);
            if (plugIn is IPlugInImages images)
                foreach (IBaseImage image in images.GetPlugInImages() ?? new List<IBaseImage>())
                    ImagesAccessor.SetImage(image);
        }

        internal static List<T> GetPlugIns<T>() where T : class
        {
            List<T> result = new List<T>();
            foreach (IPlugIn plugIn in m_PlugIns.ToArray())
            {
                if (plugIn is T typed)
                    result.Add(typed);
            }
            return result;
        }

        #endregion

        #region events

        public static void EnvironmentLoadPreCompleted()
        {
            foreach (IPlugInEnvironmentLoadCompleted plugIn in GetPlugIns<IPlugInEnvironmentLoadCompleted>())
                plugIn.EnvironmentLoadPreCompleted();
        }

        public static void EnvironmentLoadCompleted()
        {
            foreach (IPlugInEnvironmentLoadCompleted plugIn in GetPlugIns<IPlugInEnvironmentLoadCompleted>())
                plugIn.EnvironmentLoadCompleted();
        }

        public static void Exit()
        {
            foreach (IPlugInExit plugIn in GetPlugIns<IPlugInExit>())
                plugIn.Exit();
        }

        /// <summary>
        /// Lets the plug-ins handle a double-click on the item; when none did, a layout is loaded,
        /// a connection is connected and an application started. True when the item was handled.
        /// </summary>
        public static bool ExecuteDoubleClickOnNode(Guid itemId, Guid nodeTypeId)
        {
            foreach (IPlugInNodeDoubleClick plugIn in GetPlugIns<IPlugInNodeDoubleClick>())
            {
                if (plugIn.DoubleClick(itemId, nodeTypeId))
                    return true;
            }
            if (nodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Layout)
            {
                LayoutViewManager.LoadLayout(DataAccessor.BaseItemGet(itemId));
                return true;
            }
            return ConnectionManagerAccessor.ConnectionManager.Connect(itemId);
        }

        #endregion

        #region queries

        public static List<ComponentCheckData> ExecuteComponentCheck()
        {
            List<ComponentCheckData> result = new List<ComponentCheckData>();
            foreach (IPlugInComponentCheck plugIn in GetPlugIns<IPlugInComponentCheck>())
                result.AddRange(plugIn.ExecuteCheck() ?? new List<ComponentCheckData>());
            return result;
        }

        public static List<AdministrationMenuItem> GetAdditionalAdministrationMenuItems()
        {
            List<AdministrationMenuItem> result = new List<AdministrationMenuItem>();
            foreach (IPlugInAdministrationMenuItems plugIn in GetPlugIns<IPlugInAdministrationMenuItems>())
                result.AddRange(plugIn.GetAdministrationMenuItems() ?? new List<AdministrationMenuItem>());
            return result;
        }

        /// <summary>
        /// The property object a plug-in makes of the XML of its property page; null when no
        /// plug-in knows the page.
        /// </summary>
        public static object GetPropertiesObjectFromXmlString(Guid nodeRolePropertiesId, string xml)
        {
            foreach (IPlugInPropertiesExchangeXmlObject plugIn in GetPlugIns<IPlugInPropertiesExchangeXmlObject>())
            {
                object result = plugIn.GetPropertiesObjectFromXmlString(nodeRolePropertiesId, xml);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// The XML of the property page with the given properties changed by the plug-in that
        /// knows the page; the XML unchanged when none does.
        /// </summary>
        public static string GetPropertiesXmlStrinOverride(Guid nodeRolePropertiesId, string xml, Dictionary<string, string> properties)
        {
            foreach (IPlugInPropertiesExchangeXmlObject plugIn in GetPlugIns<IPlugInPropertiesExchangeXmlObject>())
            {
                string result = plugIn.GetPropertiesXmlOverride(nodeRolePropertiesId, xml, properties);
                if (!string.IsNullOrEmpty(result))
                    return result;
            }
            return xml;
        }

        /// <summary>
        /// Lets the plug-ins change ids of items that were given new ids (copy, import) in the
        /// property data.
        /// </summary>
        public static void CheckReferenceIds(IPropertiesItemData properties, Dictionary<Guid, Guid> idsChanged)
        {
            foreach (IPlugInCheckReferenceIds plugIn in GetPlugIns<IPlugInCheckReferenceIds>())
                plugIn.CheckReferenceIds(properties, idsChanged);
        }

        /// <summary>
        /// The menu items the plug-ins add to the context menu of the item (favItem: the
        /// favourite link it was opened from); the control showing the menu is handed to them.
        /// </summary>
        public static List<DXMenuItem> GetExtensionMenuItemsForNode(IBaseItem item, object control, IBaseItem favItem = null)
        {
            List<DXMenuItem> result = new List<DXMenuItem>();
            foreach (IPlugInExtensionMenus plugIn in GetPlugIns<IPlugInExtensionMenus>())
            {
                object details = control;
                List<DXMenuItem> items = plugIn.GetPlugInNodeTypeExtensionMenus(item, favItem, ref details);
                if (items != null)
                    result.AddRange(items);
            }
            return result;
        }

        /// <summary>
        /// Whether a plug-in knows the window of the process as one of its connections.
        /// </summary>
        public static bool CheckClientControlForKnwonType(Control control, int processId)
        {
            foreach (IPlugInCheckClientControl plugIn in GetPlugIns<IPlugInCheckClientControl>())
            {
                if (plugIn.IsClientControlKnownType(control, processId))
                    return true;
            }
            return false;
        }

        #endregion

        #region sync

        /// <summary>
        /// Runs the sync of the type on the item without a dialog; the result of the plug-in, or
        /// -1 when no plug-in supports the type.
        /// </summary>
        public static int SyncSilent(Guid id, string syncType, Dictionary<string, string> options, List<Guid> excludeIds)
        {
            foreach (IPlugInSync plugIn in GetPlugIns<IPlugInSync>())
            {
                if (plugIn.SupportSyncType(syncType))
                    return plugIn.SyncSilent(syncType, id, options, excludeIds);
            }
            foreach (IPlugInSyncSilent plugIn in GetPlugIns<IPlugInSyncSilent>())
            {
                if (plugIn.SupportSyncType(syncType))
                    return plugIn.SyncSilent(syncType, id, options);
            }
            return (int)CloudAdminAPI.BaseIds.SyncSilentResult.Unknown;
        }

        /// <summary>
        /// Runs the sync configured in the folder's sync properties.
        /// </summary>
        public static void SyncFolder(IWin32Window owner, Guid id, PropertiesItemData properties, bool showMessage)
        {
            foreach (IPlugInSync plugIn in GetPlugIns<IPlugInSync>())
            {
                if (plugIn.SupportSyncProperties(properties))
                {
                    plugIn.SyncFolder(owner, id, properties, showMessage);
                    return;
                }
            }
        }

        #endregion

        #region files of other programs

        /// <summary>
        /// Reads a connection file of another program (e.g. "rdp") into a connection parameter;
        /// null (with the reason in errors) when no plug-in reads the type.
        /// </summary>
        public static ConnectionParameter ReadConnectionParamsFromNativeFile(string filename, string fileType, ref string errors)
        {
            foreach (IPlugInReadNativeFileType plugIn in GetPlugIns<IPlugInReadNativeFileType>())
            {
                if (plugIn.SupportFileType(fileType))
                    return plugIn.GetConnectionParameterFromFile(filename, ref errors);
            }
            errors = "No plug-in reads files of type " + fileType + ".";
            return null;
        }

        /// <summary>
        /// Reads a connection file of another program and stores the connection below parentId.
        /// </summary>
        public static bool ReadConnectionFromNativeFile(string filename, string fileType, Guid parentId, ref string errors, object options)
        {
            foreach (IPlugInReadNativeFileType plugIn in GetPlugIns<IPlugInReadNativeFileType>())
            {
                if (plugIn.SupportFileType(fileType))
                    return plugIn.ReadNativeConnectionFile(filename, fileType, parentId, ref errors, options);
            }
            errors = "No plug-in reads files of type " + fileType + ".";
            return false;
        }

        #endregion

        #region client controls

        /// <summary>
        /// The client control of the first plug-in that serves the protocol; null when none does.
        /// </summary>
        public static IClientControl GetConnectionControl(ConnectionProtocols protocol)
        {
            foreach (IPlugInConnectionControl plugIn in GetPlugIns<IPlugInConnectionControl>())
            {
                IClientControl control = plugIn.GetClientControl(protocol);
                if (control != null)
                    return control;
            }
            return null;
        }

        #endregion
    }
}
