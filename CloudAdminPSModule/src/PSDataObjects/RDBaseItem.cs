/*
 * Holds one tree item in the shape PowerShell shows it, as plain get/set properties over private
 * fields. Guids start as Guid.Empty and strings as empty strings rather than null. ItemType is the
 * one computed member: a read-only name derived from ItemTypeId, so it changes whenever ItemTypeId
 * is set.
 */
using System;
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDBaseItem {
        private Guid m_ItemId = Guid.Empty;
        public Guid ItemId {
            get { return m_ItemId; }
            set { m_ItemId = value; }
        }
        private Guid m_ParentItemId = Guid.Empty;
        public Guid ParentItemId {
            get { return m_ParentItemId; }
            set { m_ParentItemId = value; }
        }
        private Guid m_UserId = Guid.Empty;
        public Guid UserId {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        private Guid m_ItemTypeId = Guid.Empty;
        public Guid ItemTypeId {
            get { return m_ItemTypeId; }
            set { m_ItemTypeId = value; }
        }

        /// <summary>
        /// The checks compare exact Guids: the four folder node types all read as "Folder", and any
        /// id not listed, Guid.Empty included, gives an empty string. Example: FolderFavorites
        /// gives "Folder", FavoritesLink gives "FavoritesLink".
        /// </summary>
        public string ItemType {
            get {
                if (ItemTypeId == BaseIds.NodeTypeIds.Connection) return "Connection";
                if (ItemTypeId == BaseIds.NodeTypeIds.Application) return "Application";
                if (ItemTypeId == BaseIds.NodeTypeIds.Credential) return "Credential";
                if (ItemTypeId == BaseIds.NodeTypeIds.FavoritesLink) return "FavoritesLink";
                if (ItemTypeId == BaseIds.NodeTypeIds.FolderConnections || ItemTypeId == BaseIds.NodeTypeIds.FolderApplications ||
                    ItemTypeId == BaseIds.NodeTypeIds.FolderCredentials || ItemTypeId == BaseIds.NodeTypeIds.FolderFavorites) {
                    return "Folder";
                }
                return string.Empty;
            }
        }

        private Guid m_ImageId = Guid.Empty;
        public Guid ImageId {
            get { return m_ImageId; }
            set { m_ImageId = value; }
        }
        private string m_Text = string.Empty;
        public string Text {
            get { return m_Text; }
            set { m_Text = value; }
        }

        private string m_Description = string.Empty;
        public string Description {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Sort and Sequence exist only on this side; the TransformPSObjects conversions neither
        /// fill nor read them, so there they stay at true and 0.
        /// </summary>
        private bool m_Sort = true;
        public bool Sort {
            get { return m_Sort; }
            set { m_Sort = value; }
        }

        private int m_Sequence = 0;
        public int Sequence {
            get { return m_Sequence; }
            set { m_Sequence = value; }
        }

        /// <summary>
        /// Private and ExternalId are carried through both conversions in TransformPSObjects.
        /// </summary>
        private bool m_Private = false;
        public bool Private {
            get { return m_Private; }
            set { m_Private = value; }
        }

        private string m_ExternalId = string.Empty;
        public string ExternalId {
            get { return m_ExternalId; }
            set { m_ExternalId = value; }
        }
    }
}
