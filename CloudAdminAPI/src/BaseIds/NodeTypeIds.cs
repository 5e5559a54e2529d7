/*
 * Fixed Guids for node types, grouped by tree section, each folder type next to the item types in
 * it. The fields are static but not readonly, so an assignment anywhere changes an id for every
 * later reader. Same-named fields in ImageIds, such as Connection, Settings, Session or View, hold
 * different values, so node type ids and image ids are not interchangeable.
 */
using System;

namespace CloudAdminAPI.BaseIds
{
    public class NodeTypeIds
    {
        /// <summary>
        /// Settings stands outside the groups below and has no folder type of its own.
        /// </summary>
        public static Guid Settings = new Guid("0CD67BEB-4A79-48AE-8519-E6D4738D7CB2");

        // Connections
        public static Guid FolderConnections = new Guid("09EDDA48-3DD6-42D6-861C-9D34ED72497D");
        public static Guid Connection = new Guid("6571EF77-59AE-4D4F-ABA4-C76082BF2508");
        public static Guid Session = new Guid("715E484C-AB9E-46FA-A514-EEE1587CE07F");

        // Applications
        public static Guid FolderApplications = new Guid("0BC4CB7E-1F94-438F-9777-628A28260BD1");
        public static Guid Application = new Guid("DBC876E6-34A8-4075-A5B9-7864234B4A90");

        // Credentials
        public static Guid FolderCredentials = new Guid("06952E90-F9E1-4243-BA07-632C56AB05DC");
        public static Guid Credential = new Guid("72F55479-7311-4DA2-8505-4242E4CB4F1B");
        public static Guid KeyFile = new Guid("AE7E3308-A952-40F6-B980-3A32BDB9E383");

        // Favorites
        public static Guid FolderFavorites = new Guid("0C754856-E7D5-4620-8EED-DBC9279956D1");
        public static Guid FavoritesLink = new Guid("DF42DE32-199D-4E38-82C6-2AB91C75A088");
        public static Guid FolderLink = new Guid("B995EC50-AB16-47AB-BD27-4925C2A3338B");

        // Layouts
        public static Guid FolderLayouts = new Guid("FD701679-E848-4A6A-8990-27F3094AD72B");
        public static Guid Layout = new Guid("5CF03F7B-9EC7-42AB-8A0E-1FCE8F7F4547");

        // Views
        public static Guid FolderViews = new Guid("4C519A1D-D9D5-465E-B249-5AB1579B3BB2");
        public static Guid View = new Guid("D90A74AF-BF78-4A24-AD86-E223562101B4");
    }
}
