using System;
using CommonHelper.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Reads the standard items (connections, credentials, external applications) with their
    /// data into parameter objects. Each returns null when there is no item with the id.
    /// </summary>
    public class StandardItemHelper
    {
        /// <summary>
        /// The connection with all its property objects in effect and its credentials.
        /// quickConnect marks it as a quick connection.
        /// </summary>
        public static ConnectionParameter GetConnection(Guid connectionId, bool quickConnect)
        {
            IBaseItem item = DataAccessor.BaseItemGet(connectionId);
            if (item == null)
                return null;
            ConnectionParameter parameter = new ConnectionParameter();
            parameter.Load(item, false);
            parameter.QuickConnect = quickConnect;
            return parameter;
        }

        /// <summary>
        /// The connection with only its connection properties (destination, protocol, ...).
        /// </summary>
        public static ConnectionParameter GetConnectionOnlyWithConnectionProps(Guid connectionId)
        {
            IBaseItem item = DataAccessor.BaseItemGet(connectionId);
            if (item == null)
                return null;
            ConnectionParameter parameter = new ConnectionParameter();
            parameter.Load(item, true);
            return parameter;
        }

        public static CredentialsParameter GetCredentials(Guid credentialsId)
        {
            IBaseItem item = DataAccessor.BaseItemGet(credentialsId);
            if (item == null)
                return null;
            return new CredentialsParameter
            {
                BaseItem = Copy(item),
                CredentialsProperties = (CredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties),
                    DataAccessor.PropertiesGet(item, NodeTypeIds.Credential, NodeRolePropertyIds.CredentialProperties)) ?? new CredentialsProperties()
            };
        }

        public static ExtAppParameter GetExtApp(Guid extAppId)
        {
            IBaseItem item = DataAccessor.BaseItemGet(extAppId);
            if (item == null)
                return null;
            return new ExtAppParameter
            {
                BaseItem = Copy(item),
                ExtAppProperties = (ExtAppProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ExtAppProperties),
                    DataAccessor.PropertiesGet(item, NodeTypeIds.Application, NodeRolePropertyIds.ExtAppProperties)) ?? new ExtAppProperties()
            };
        }

        /// <summary>A copy of the item, so that changes to the parameter do not touch the cache.</summary>
        private static BaseItem Copy(IBaseItem item)
        {
            if (item is BaseItem baseItem)
                return (BaseItem)baseItem.Clone();
            return new BaseItem { ItemId = item.ItemId, ParentItemId = item.ParentItemId, NodeTypeId = item.NodeTypeId, Text = item.Text, Description = item.Description, ImageId = item.ImageId, Private = item.Private };
        }
    }
}
