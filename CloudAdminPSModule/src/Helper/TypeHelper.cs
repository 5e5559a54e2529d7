/*
 * Maps a type name given by the user to a node type id and, through the ref parameter, to the
 * matching image id. Null, empty or unknown names return Guid.Empty and leave imgId untouched.
 */
using System;
using CloudAdminAPI;
using CloudAdminAPI.Interfaces;

namespace CloudAdminPSModule.Helper {
    public class TypeHelper {
        public static Guid GetNodeTypeByString(string nodeTypeString, IBaseItem parentItem, ref Guid imgId) {
            Guid nodeType = Guid.Empty;
            if (!string.IsNullOrEmpty(nodeTypeString)) {
                // Matching ignores case: "Folder" and "FOLDER" both reach the folder case.
                switch (nodeTypeString.ToLower()) {
                    case "connection":
                        nodeType = BaseIds.NodeTypeIds.Connection;
                        imgId = BaseIds.ImageIds.Connection;
                        break;
                    case "application":
                        nodeType = BaseIds.NodeTypeIds.Application;
                        imgId = BaseIds.ImageIds.Application;
                        break;
                    case "credential":
                        nodeType = BaseIds.NodeTypeIds.Credential;
                        imgId = BaseIds.ImageIds.Credential;
                        break;
                    // A folder takes its node type from the parent, which is read only in this
                    // case and must then be non-null; for example a parent of type
                    // FolderCredentials yields FolderCredentials. Under any other parent imgId is
                    // still set, but Guid.Empty is returned.
                    case "folder":
                        imgId = BaseIds.ImageIds.Folder;
                        if (parentItem.NodeTypeId == BaseIds.NodeTypeIds.FolderConnections) nodeType = BaseIds.NodeTypeIds.FolderConnections;
                        else if (parentItem.NodeTypeId == BaseIds.NodeTypeIds.FolderApplications) nodeType = BaseIds.NodeTypeIds.FolderApplications;
                        else if (parentItem.NodeTypeId == BaseIds.NodeTypeIds.FolderCredentials) nodeType = BaseIds.NodeTypeIds.FolderCredentials;
                        else if (parentItem.NodeTypeId == BaseIds.NodeTypeIds.FolderFavorites) nodeType = BaseIds.NodeTypeIds.FolderFavorites;
                        break;
                }
            }
            return nodeType;
        }
    }
}
