/*
 * Reads the user's HTTP settings by deserializing the XML string stored on the global settings
 * item under the HTTP user-settings property. A new default HttpSettings comes back when that
 * string yields no object.
 */
using CloudAdminCommon.Access;

namespace PlugInHttp.Helper
{
	/// <summary>
	/// Reads and stores the HTTP/S settings of the user.
	/// </summary>
	public class HttpConfigDataAccessor
	{
		public static DataObjects.HttpSettings HttpSettings
		{
			get
			{
				DataObjects.HttpSettings lobjSetting = (DataObjects.HttpSettings)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(DataObjects.HttpSettings), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, CloudAdminAPI.BaseIds.NodeTypeIds.Settings, CloudAdminAPI.BaseIds.NodeRolePropertyIds.UserSettings_Http));

				if (lobjSetting == null)
					return new DataObjects.HttpSettings();

				return lobjSetting;
			}
		}
	}
}
