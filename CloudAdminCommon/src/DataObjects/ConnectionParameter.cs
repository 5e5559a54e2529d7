using System;
using System.Collections.Generic;
using System.Drawing;
using CommonHelper.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Everything needed to open a connection: the item, its property objects in effect (its
    /// own, inherited from the folders above or from the default connection), the credentials
    /// to use, and how and where it is shown.
    /// </summary>
    public class ConnectionParameter
    {
        /// <summary>Called when a connection opened with this parameter is closed.</summary>
        public delegate void ExtendedConnectionClosed(ConnectionParameter parameter);

        public ConnectionParameter()
        {
        }

        /// <summary>
        /// The parameter of the connection item with this id (e.g. the default connection, to
        /// start a quick connection from its settings).
        /// </summary>
        public ConnectionParameter(Guid itemId)
        {
            IBaseItem item = DataAccessor.BaseItemGet(itemId);
            if (item != null)
                Load(item, false);
            else
                BaseItem = new BaseItem { ItemId = itemId, NodeTypeId = NodeTypeIds.Connection };
        }

        public BaseItem BaseItem { get; set; }
        /// <summary>All property objects of the connection (one per property page).</summary>
        public List<object> Properties { get; set; } = new List<object>();
        public ConnectionProperties ConnectionProperties { get; set; } = new ConnectionProperties();
        public DisplayProperties DisplayProperties { get; set; } = new DisplayProperties();
        public AssignedCredentialsProperties ConnectionCredentialsProperties { get; set; }
        public ConnectionExtAppProperties ConnectionExtAppProperties { get; set; }
        public ConnectionPrePostAppProperties ConnectionPrePostAppProperties { get; set; }
        /// <summary>The credentials the connection logs on with; null for none.</summary>
        public CredentialsParameter CredentialsParameter { get; set; }

        public ConnectionProtocols Protocol { get; set; }
        public ConnectionPlace ConnPlace { get; set; }
        public int Port { get; set; }
        public int CustomPort { get; set; }
        /// <summary>Monitor to open the connection on; -1 for the one of the program.</summary>
        public int MonitorId { get; set; } = -1;
        public bool UseCustomPosition { get; set; }
        public bool UseCustomSize { get; set; }
        public int PositionX { get; set; }
        public int PositionY { get; set; }
        public bool DoNotSetLocation { get; set; }
        public Color CustomBackColor { get; set; } = Color.Empty;

        public bool QuickConnect { get; set; }
        public bool DoNotAddQCItem { get; set; }
        public bool UseCustomCredsInQuickConnect { get; set; }
        public string CustomCredsUserName { get; set; } = string.Empty;
        public string CustomCredsServerName { get; set; } = string.Empty;
        public bool DoNotUseSSO { get; set; }
        public Guid WorkingProfileId { get; set; }

        /// <summary>Values for special starts (e.g. "ParentConnId", "NewWindowOnly").</summary>
        public Dictionary<string, object> SpecialParameters { get; set; } = new Dictionary<string, object>();
        /// <summary>Data a plug-in keeps with the connection.</summary>
        public object ExtraTag { get; set; }
        public ExtendedConnectionClosed OnExtendedDisconnect { get; set; }

        /// <summary>
        /// Fills the parameter from the item: the property objects in effect and, unless only
        /// the connection properties are wanted, display, assigned credentials, applications and
        /// the credentials themselves.
        /// </summary>
        internal void Load(IBaseItem item, bool onlyConnectionProperties)
        {
            BaseItem = item is BaseItem baseItem ? (BaseItem)baseItem.Clone() : new BaseItem { ItemId = item.ItemId, ParentItemId = item.ParentItemId, NodeTypeId = item.NodeTypeId, Text = item.Text, Description = item.Description, ImageId = item.ImageId, Private = item.Private };

            if (onlyConnectionProperties)
            {
                Properties = new List<object>();
                ConnectionProperties = (ConnectionProperties)GetObject(item, NodeRolePropertyIds.ConnectionProperties, typeof(ConnectionProperties));
                Protocol = ConnectionProperties.Protocol;
                return;
            }

            Properties = DataAccessor.PropertiesItemGet(item, item.NodeTypeId);
            ConnectionProperties = (ConnectionProperties)GetObject(item, NodeRolePropertyIds.ConnectionProperties, typeof(ConnectionProperties));
            DisplayProperties = (DisplayProperties)GetObject(item, NodeRolePropertyIds.BaseDisplay, typeof(DisplayProperties));
            ConnectionCredentialsProperties = (AssignedCredentialsProperties)GetObject(item, NodeRolePropertyIds.CredAssignment, typeof(AssignedCredentialsProperties));
            ConnectionExtAppProperties = (ConnectionExtAppProperties)GetObject(item, NodeRolePropertyIds.ExtAppAssignment, typeof(ConnectionExtAppProperties));
            ConnectionPrePostAppProperties = (ConnectionPrePostAppProperties)GetObject(item, NodeRolePropertyIds.ConnectionPrePostApp, typeof(ConnectionPrePostAppProperties));

            Protocol = ConnectionProperties.Protocol;
            ConnPlace = DisplayProperties.ConnectionPlace;
            MonitorId = DisplayProperties.Monitor;
            if (ConnectionCredentialsProperties.CredentialsId != Guid.Empty)
                CredentialsParameter = StandardItemHelper.GetCredentials(ConnectionCredentialsProperties.CredentialsId);
        }

        /// <summary>
        /// The property object of the type from the list, else read from the item's data in
        /// effect (a default object when there is none); it is kept in the list.
        /// </summary>
        private object GetObject(IBaseItem item, Guid propertiesId, Type type)
        {
            object obj = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(Properties, type);
            if (obj == null)
            {
                obj = SerializerFunctions.GetObjectFromXmlString(type, DataAccessor.PropertiesGet(item, item.NodeTypeId, propertiesId)) ?? Activator.CreateInstance(type);
                Properties.Add(obj);
            }
            return obj;
        }
    }
}
