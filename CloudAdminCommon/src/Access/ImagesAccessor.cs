/*
 * Keeps one static map from image id to image, filled by SetImage and read by GetSvgImage.
 * AddStoredImagesToList registers the program's built-in SVG images, each loaded from the resource
 * manager under its resource name. Images from other sources go through SetImage in the same way.
 * Registration overwrites by id, so the image registered last for an id is the one every later
 * lookup returns, and the order of the startup calls decides between built-in and supplied images.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminResources;
using DevExpress.Utils.Svg;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Registry of the images that items, node types and roles refer to by ImageId: the program's own
    /// images (AddStoredImagesToList) and those the plug-ins supply (IPlugInImages).
    /// </summary>
    public static class ImagesAccessor
    {
        /// <summary>
        /// Shared by every caller for the life of the process, with one entry per ImageId; no
        /// member here removes entries.
        /// </summary>
        private static Dictionary<Guid, IBaseImage> m_Images = new Dictionary<Guid, IBaseImage>();

        public static void SetImage(IBaseImage image)
        {
            // The indexer adds or replaces, so registering an id twice is no error and the second
            // image wins; a null image throws here when ImageId is read.
            m_Images[image.ImageId] = image;
        }

        /// <summary>
        /// Null when no image is registered for the id.
        /// </summary>
        public static SvgImage GetSvgImage(Guid imageId)
        {
            IBaseImage image;
            // TryGetValue avoids an exception for unknown ids; an entry registered without an SVG
            // also yields null.
            return m_Images.TryGetValue(imageId, out image) ? image.SvgImage : null;
        }

        public static void AddStoredImagesToList()
        {
            // Each call pairs an id with the resource name to load, and that name is also stored
            // as the image's Name. Calling this method again rebuilds the same entries and
            // overwrites any image set for these ids in between.
            AddStored(ImageIds.RootConnections, "Connections_Root");
            AddStored(ImageIds.RootApplications, "Applications_Root");
            AddStored(ImageIds.RootCredentials, "Creds_Root");
            AddStored(ImageIds.RootFavorites, "Favorites_Root");
            AddStored(ImageIds.Connection, "Connection");
            AddStored(ImageIds.Connection_Connected, "Connected");
            AddStored(ImageIds.Connection_Forbidden, "ConnectionForbidden");
            AddStored(ImageIds.Connection_CheckedOut, "ConnectionCheckedOut");
            AddStored(ImageIds.Connection_Reserved, "ConnectionReserved");
            AddStored(ImageIds.Connection_OtherUser, "ConnectionOtherUser");
            AddStored(ImageIds.Application, "Application");
            AddStored(ImageIds.Credential, "CredPub");
            AddStored(ImageIds.Credential_Private, "CredPriv");
            AddStored(ImageIds.Credential_Restricted, "CredRed");
            AddStored(ImageIds.Credential_Restricted_Ok, "CredRedOk");
            AddStored(ImageIds.Credential_Restricted_Other, "CredRedOther");
            AddStored(ImageIds.Credential_Invalid, "CredInvalid");
            AddStored(ImageIds.KeyFile, "Security_Key");
            AddStored(ImageIds.DeletedServer, "ConnectionDeleted");
            AddStored(ImageIds.DeletedFolder, "FolderDelete");
            AddStored(ImageIds.Folder, "Folder_Yellow");
            AddStored(ImageIds.FolderGreen, "Folder_Green");
            AddStored(ImageIds.FolderRed, "Folder_Red");
            AddStored(ImageIds.FolderBlue, "Folder_Blue");
            AddStored(ImageIds.FolderGear, "FolderGear");
            AddStored(ImageIds.FolderForbidden, "FolderForbidden");
            AddStored(ImageIds.FolderTime, "FolderTime");
            AddStored(ImageIds.FolderLock, "FolderLock");
            AddStored(ImageIds.FolderRefresh, "FolderRefresh");
            AddStored(ImageIds.Settings, "Settings");
            AddStored(ImageIds.NodeRole_HTTP, "Protocol_Http");
            AddStored(ImageIds.NodeRole_ICA, "Protocol_Ica");
            AddStored(ImageIds.NodeRole_VNC, "Protocol_Vnc");
            AddStored(ImageIds.NodeRole_SSH, "Protocol_Ssh");
            AddStored(ImageIds.NodeRole_Telnet, "Protocol_Telnet");
            AddStored(ImageIds.NodeRole_RDP, "Protocol_Rdp");
            AddStored(ImageIds.NodeRole_SyncAzure, "Azure");
            AddStored(ImageIds.NodeRole_Keys, "KeySafe");
            AddStored(ImageIds.Deleted, "Delete");
            AddStored(ImageIds.Refresh, "Refresh");
            AddStored(ImageIds.RootViews, "ViewsRoot");
            AddStored(ImageIds.View, "View");
            AddStored(ImageIds.RootLayouts, "LayoutsRoot");
            AddStored(ImageIds.Layout, "Layout");
            AddStored(ImageIds.SelectNone, "SelectNone");
            AddStored(ImageIds.Logs, "Logs");
            AddStored(ImageIds.LogError, "LogError");
            AddStored(ImageIds.LogChange, "LogChange");
            AddStored(ImageIds.LogSecurity, "LogSecuity");
            AddStored(ImageIds.LogBook, "LogBook");
            AddStored(ImageIds.LogHistory, "LogHistory");
            AddStored(ImageIds.LogMessages, "LogMessages");
            AddStored(ImageIds.Bullet_Green, "Bullet_Green");
            AddStored(ImageIds.Bullet_Grey, "Bullet_Grey");
            AddStored(ImageIds.Bullet_Red, "Bullet_Red");
        }

        private static void AddStored(Guid imageId, string resourceName)
        {
            // GetObject looks the name up for SvgImages.Culture and returns null when no such
            // resource exists, and the cast passes that null through. So a missing resource
            // registers an image with a null SvgImage instead of failing, while a resource of
            // another type makes the cast throw InvalidCastException.
            SetImage(new BaseImage() { ImageId = imageId, Name = resourceName, SvgImage = (SvgImage)SvgImages.ResourceManager.GetObject(resourceName, SvgImages.Culture) });
        }
    }
}
