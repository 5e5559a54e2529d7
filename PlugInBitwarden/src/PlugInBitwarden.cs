/*
 * Registers a password-manager plug-in with the host. It publishes one node role, one image and
 * two property pages, and hands sync and credential requests for the "Bitwarden" type to
 * BitwardenSync. The sync property page, the node role and the image are linked only by shared ids
 * (NodeRoleIds.CredFolder_Bitwarden, ImageIds.Bitwarden), so these ids must change together. Sync
 * settings are kept per credential folder as BitwardenSyncProperties. SyncFolder reads them from
 * the XML it is given, while SyncSilent and GetCredentials look them up through the data accessor.
 */
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using DevExpress.Utils.Svg;
using PlugInBitwarden.DataObjects;
using PlugInBitwarden.Helper;
using System;
using System.Collections.Generic;

namespace PlugInBitwarden
{
  /// <summary>
  /// The class for the plug-in itself.
  /// </summary>
  public class PlugInBitwarden : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
  {
    #region IPlugIn

    /// <summary>
    /// Name of the plug-in
    /// </summary>
    public string PlugInName
    {
      get { return Properties.Resources.PlugIn_Name; }
    }

    /// <summary>
    /// Type of the plug-in
    /// </summary>
    public PlugInTypes PlugInType
    {
      get { return PlugInTypes.PasswordManager; }
    }

    /// <summary>
    /// Flag, if the plug-in can be disabled
    /// </summary>
    public bool PlugInDisableAllowed
    {
      get { return true; }
    }

    /// <summary>
    /// The plug-in's image.
    /// </summary>
    public SvgImage PlugInImage
    {
      get { return Properties.Resources.BitwardenSvg; }
    }

    #endregion

    #region IPlugInNodeRoleProperties

    /// <summary>
    /// Gets the plug-in's node role properties.
    /// </summary>
    /// <returns>The list with all node role properties.</returns>
    public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
    {
      List<INodeRoleProperties> list = new List<INodeRoleProperties>();
      NodeRoleProperties nodeRoleProp;

      #region Bitwarden sync properties for credential folder

      // Sync page for credential folders. Its NodeRoleId matches the role built in
      // GetPlugInNodeRoles, which ties the page to that role. Its PropertyDataObject type is the
      // type that SyncFolder, SyncSilent and GetCredentials read back, so these must stay the same
      // type.
      nodeRoleProp = new NodeRoleProperties
      {
        NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderCredentials },
        RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Bitwarden,
        Text = Properties.Resources.NodeRoleProperty_Bitwarden_General,
        NodeRoleId = NodeRoleIds.CredFolder_Bitwarden,
        PropertyControlFullname = "PlugInBitwarden.Controls.FolderSyncBitwarden",
        PropertyDataObject = new BitwardenSyncProperties(),
        AllowedUsageType = PropertiesAllowedUsageTypes.Sync,
        DoNotShowOnRootNode = true,
        HelpTopicId = 7499
      };
      list.Add(nodeRoleProp);

      #endregion

      #region Bitwarden setting

      // Environment settings page on the Settings node. The control is named by a full type-name
      // string rather than a type reference, so renaming that control class needs this string
      // changed as well.
      nodeRoleProp = new NodeRoleProperties
      {
        NodeTypeIdList = new List<Guid>() { NodeTypeIds.Settings },
        RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_Bitwarden,
        Text = Properties.Resources.NodeRole_Bitwarden,
        PropertyControlFullname = "PlugInBitwarden.Controls.BitwardenSettingsControl",
        PropertyDataObject = new BitwardenSettings(),
        NodeRoleId = NodeRoleIds.EnvironmentSettings,
        ShowAlways = true,
        AllowedUsageType = PropertiesAllowedUsageTypes.Settings,
        HelpTopicId = 7499
      };
      list.Add(nodeRoleProp);

      #endregion

      return list;
    }

    #endregion

    #region IPlugInNodeRoles

    /// <summary>
    /// Gets the plug-in's node roles.
    /// </summary>
    /// <returns>The list with all node roles.</returns>
    public List<INodeRole> GetPlugInNodeRoles()
    {
      List<INodeRole> list = new List<INodeRole>();
      NodeRole nodeRole;

      #region Bitwarden password source

      // The ImageId points at the image registered in GetPlugInImages under the same id.
      nodeRole = new NodeRole
      {
        NodeRoleId = NodeRoleIds.CredFolder_Bitwarden,
        NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
        Text = Properties.Resources.NodeRole_Bitwarden,
        ImageId = ImageIds.Bitwarden
      };
      list.Add(nodeRole);

      #endregion

      return list;
    }

    #endregion

    #region IPlugInImages

    /// <summary>
    /// Gets the plug-in's images.
    /// </summary>
    /// <returns>The list with all images.</returns>
    public List<IBaseImage> GetPlugInImages()
    {
      List<IBaseImage> list = new List<IBaseImage>();
      BaseImage baseImage;

      #region Bitwarden

      baseImage = new BaseImage
      {
        SvgImage = Properties.Resources.BitwardenSvg,
        ImageId = ImageIds.Bitwarden,
        Name = Properties.Resources.NodeRole_Bitwarden
      };
      list.Add(baseImage);

      #endregion

      return list;
    }

    #endregion

    #region IPlugInSync

    /// <summary>
    /// Route to show, if the plug-in supports the sync type 
    /// </summary>
    public bool SupportSyncType(string type)
    {
      // The string comparison is exact and case-sensitive, so "bitwarden" returns false.
      if (type == "Bitwarden")
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Route to show, if the plug-in supports the sync properties
    /// </summary>
    public bool SupportSyncProperties(PropertiesItemData props)
    {
      // Only the sync properties id declared in GetPlugInNodeRoleProperties is accepted.
      if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Bitwarden)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// The method for direct sync.
    /// </summary>
    public void SyncFolder(System.Windows.Forms.IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
    {
      // Any other properties id returns without doing anything and without a message.
      if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Bitwarden)
      {
        // The stored XmlData is turned back into the same data object type that the sync page was
        // registered with.
        BitwardenSyncProperties syncProps = (BitwardenSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(BitwardenSyncProperties), props.XmlData);

        BitwardenSync syncBw = new BitwardenSync();
        syncBw.SyncBitwarden(parentWin, id, syncProps, showMessage);
      }
    }

    /// <summary>
    /// The method for silent sync.
    /// </summary>
    public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
    {
      // All synced
      if (type == "Bitwarden" && id.Equals(Guid.Empty))
      {
        // Get all sync settings
        List<CloudAdminAPI.DataObjects.PropertiesItemData> list = CloudAdminCommon.Access.DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Bitwarden);
        // A null list means no folder has sync settings, and the result is still Complete.
        if (list != null)
        {
          foreach (IPropertiesItemData item in list)
          {
            if (excludeIds != null && excludeIds.Contains(item.ItemId))
            {
              continue;
            }

            // Each folder is synced on its own by calling this method again with a real id.
            // Passing null for the exclusions skips that check in the nested call. The results of
            // these calls are not combined, and Complete is returned once the loop ends.
            SyncSilent(type, item.ItemId, commands, null);
          }
        }

        return (int)CloudAdminAPI.BaseIds.SyncSilentResult.Complete;
      }

      CloudAdminAPI.Interfaces.IBaseItem actItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(id);
      List<object> props = CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(actItem, NodeTypeIds.FolderCredentials);
      if (type == "Bitwarden")
      {
        BitwardenSyncProperties syncProps = (BitwardenSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(props, typeof(BitwardenSyncProperties));
        // A missing item or a folder without BitwardenSyncProperties gives NoSyncProperties before
        // any sync is tried.
        if (actItem == null || syncProps == null)
        {
          return (int)CloudAdminAPI.BaseIds.SyncSilentResult.NoSyncProperties;
        }

        // Perform the sync
        BitwardenSync syncBw = new BitwardenSync();
        // A null parent window is passed because a silent sync has no window.
        if (syncBw.SyncBitwarden(null, actItem.ItemId, syncProps))
        {
          return (int)CloudAdminAPI.BaseIds.SyncSilentResult.Complete;
        }
        return (int)CloudAdminAPI.BaseIds.SyncSilentResult.Failed;
      }

      return (int)CloudAdminAPI.BaseIds.SyncSilentResult.Unknown;
    }
    #endregion

    #region IPlugInResolveCredExternal

    public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, ref string errorMessage)
    {
      if (externalSystem == "Bitwarden")
      {
        BitwardenSync bwsync = new BitwardenSync();

        // The external id is kept before the loop, because the loop reuses baseItem for each
        // ancestor.
        string externalId = baseItem.ExternalId;

        BitwardenSyncProperties props = null;
        // Walks up from the parent, not from the item itself, until an ancestor with sync settings
        // is found. The loop only ends through the break or the return.
        while (props == null)
        {
          baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(baseItem.ParentItemId);
          // The walk stops at a missing parent or at a root item, so the properties of a root item
          // are never read.
          if (baseItem == null || CloudAdminCommon.Access.ConnectionManager.RootItems.Contains(baseItem.ItemId))
          {
            break;
          }

          // Unlike SyncSilent, this uses the OnlyExisting lookup, so a folder without stored sync
          // settings yields null and the walk continues upward.
          props = (BitwardenSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials), typeof(BitwardenSyncProperties));
          if (props != null)
          {
            return bwsync.GetCredentialsFromBitwarden(props, ref credProps, externalId, ref errorMessage);
          }
        }
        // "?" means the item is of this external system but no ancestor had sync settings.
        return "?";
      }

      // An empty string means another external system was asked for and this plug-in did not
      // handle the request.
      return string.Empty;
    }

    #endregion
  }
}
