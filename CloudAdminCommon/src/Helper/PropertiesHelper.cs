using System;
using System.Collections.Generic;
using CommonHelper.Helper;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Lists of property objects (one object per property page) of an item.
    /// </summary>
    public class PropertiesHelper
    {
        /// <summary>
        /// The object of the type in the list; when there is none, a default object of the type
        /// is added to the list and returned, so that changes to it stay in the list.
        /// </summary>
        public static object GetPropertyObjectFromList(List<object> list, Type type)
        {
            object obj = GetPropertyObjectFromList_OnlyExisting(list, type);
            if (obj == null)
            {
                obj = Activator.CreateInstance(type);
                list.Add(obj);
            }
            return obj;
        }

        /// <summary>
        /// The object of the type in the list, or null.
        /// </summary>
        public static object GetPropertyObjectFromList_OnlyExisting(List<object> list, Type type)
        {
            if (list == null)
                return null;
            return list.Find(cp => cp != null && cp.GetType() == type);
        }

        /// <summary>
        /// Puts the object into the list in place of the one of its type.
        /// </summary>
        public static void SetPropertyObjectInList(List<object> list, object obj)
        {
            int index = list.FindIndex(cp => cp != null && cp.GetType() == obj.GetType());
            if (index >= 0)
                list[index] = obj;
            else
                list.Add(obj);
        }

        /// <summary>
        /// A connection parameter built from the property data being edited (e.g. in the quick
        /// connect dialog): each data is turned into the object type of its property page.
        /// </summary>
        public static ConnectionParameter ConvertPropertiesListToConnectionParameter(List<PropertiesItemData> propertiesData)
        {
            ConnectionParameter parameter = new ConnectionParameter();
            Guid itemId = propertiesData.Count > 0 ? propertiesData[0].ItemId : Guid.Empty;
            IBaseItem item = DataAccessor.BaseItemGet(itemId);
            parameter.BaseItem = item is BaseItem baseItem ? (BaseItem)baseItem.Clone() : new BaseItem { ItemId = itemId, NodeTypeId = NodeTypeIds.Connection };

            foreach (PropertiesItemData data in propertiesData)
            {
                Type type = GetDataType(data.PropertiesId);
                if (type == null || string.IsNullOrEmpty(data.XmlData))
                    continue;
                object obj = SerializerFunctions.GetObjectFromXmlString(type, data.XmlData);
                if (obj != null)
                    SetPropertyObjectInList(parameter.Properties, obj);
            }

            parameter.ConnectionProperties = (ConnectionProperties)GetPropertyObjectFromList(parameter.Properties, typeof(ConnectionProperties));
            parameter.DisplayProperties = (DisplayProperties)GetPropertyObjectFromList(parameter.Properties, typeof(DisplayProperties));
            parameter.ConnectionCredentialsProperties = (AssignedCredentialsProperties)GetPropertyObjectFromList_OnlyExisting(parameter.Properties, typeof(AssignedCredentialsProperties));
            parameter.ConnectionExtAppProperties = (ConnectionExtAppProperties)GetPropertyObjectFromList_OnlyExisting(parameter.Properties, typeof(ConnectionExtAppProperties));
            parameter.ConnectionPrePostAppProperties = (ConnectionPrePostAppProperties)GetPropertyObjectFromList_OnlyExisting(parameter.Properties, typeof(ConnectionPrePostAppProperties));
            parameter.Protocol = parameter.ConnectionProperties.Protocol;
            parameter.ConnPlace = parameter.DisplayProperties.ConnectionPlace;
            parameter.MonitorId = parameter.DisplayProperties.Monitor;
            if (parameter.ConnectionCredentialsProperties != null && parameter.ConnectionCredentialsProperties.CredentialsId != Guid.Empty)
                parameter.CredentialsParameter = StandardItemHelper.GetCredentials(parameter.ConnectionCredentialsProperties.CredentialsId);
            return parameter;
        }

        /// <summary>
        /// Object type of a property page: the common pages of this assembly, else what the
        /// registered page says.
        /// </summary>
        private static Type GetDataType(Guid propertiesId)
        {
            if (propertiesId == NodeRolePropertyIds.ConnectionProperties) return typeof(ConnectionProperties);
            if (propertiesId == NodeRolePropertyIds.BaseDisplay) return typeof(DisplayProperties);
            if (propertiesId == NodeRolePropertyIds.CredAssignment) return typeof(AssignedCredentialsProperties);
            if (propertiesId == NodeRolePropertyIds.ExtAppAssignment) return typeof(ConnectionExtAppProperties);
            if (propertiesId == NodeRolePropertyIds.ConnectionPrePostApp) return typeof(ConnectionPrePostAppProperties);
            if (propertiesId == NodeRolePropertyIds.BaseSizePosition) return typeof(SizeAndPositionProperties);
            INodeRoleProperties page = NodeRolePropertiesAccessor.GetNodeTypeProperty(propertiesId);
            return page != null ? page.PropertyDataType : null;
        }
    }
}
