/*
 * Publishes a fixed set of names as public static string fields, each initialised to its own field
 * name, in two groups: connection fields and folder fields. Nothing here is readonly or const, so
 * any code may reassign a value and every reader sees the change.
 */
namespace PlugInSync.DataObjects
{
    public class CsvColumns
    {
        /// <summary>
        /// Each value matches the field name exactly, so nameof(ConnectionId) gives the same text.
        /// </summary>
        public static string ConnectionId = "ConnectionId";
        public static string ConnectionName = "ConnectionName";
        public static string ConnectionDescription = "ConnectionDescription";
        public static string ConnectionDestination = "ConnectionDestination";
        public static string ConnectionExternalId = "ConnectionExternalId";
        public static string ConnectionPort = "ConnectionPort";
	 	public static string ConnectionUrl = "ConnectionUrl";
        public static string ConnectionProtocol = "ConnectionProtocol";	 
        public static string ConnectionMACAddress = "ConnectionMACAddress";
	 
        /// <summary>
        /// Folder names start here and follow the same naming pattern as the connection group.
        /// </summary>
        public static string FolderId = "FolderId";
        public static string FolderName = "FolderName";
        public static string FolderDescription = "FolderDescription";
        public static string FolderExternalId = "FolderExternalId";
    }
}
