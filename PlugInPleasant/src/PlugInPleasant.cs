/*
 * Registers the Pleasant plug-in with the host and routes sync and credential lookups to
 * PleasantSync. It declares a node role and image for credential folders and a property page
 * backed by PleasantSyncProperties, all linked by shared role, properties and image ids. The sync
 * entry points accept only the "Pleasant" type string or the Pleasant properties id.
 * GetCredentials resolves an external credential by finding the nearest ancestor folder that holds
 * Pleasant sync settings.
 */
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.Linq;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.BaseIds;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CommonHelper.Helper;
using PlugInPleasant.Helper;

namespace PlugInPleasant
{
  public class PlugInPleasant : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, IPlugInResolveCredExternal
  {
    #region IPlugIn Members

    public string PlugInName
    {
      get { return Properties.Resources.PlugIn_Name; }
    }

    public DevExpress.Utils.Svg.SvgImage PlugInImage
    {
      get { return Properties.Resources.PleasantSvg; }
    }

    public PlugInTypes PlugInType
    {
      get { return PlugInTypes.PasswordManager; }
    }

    public bool PlugInDisableAllowed
    {
      get { return true; }
    }

    #endregion


    #region IPlugInNodeRoleProperties Members

    /// <summary>
    /// The page applies only to credential folders, real items and not the root. The control is
    /// located by its full type name, and PropertyDataObject gives the type that SyncFolder
    /// deserializes.
    /// </summary>
    public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
    {
      List<INodeRoleProperties> plugInNodeRoleProperties = new List<INodeRoleProperties>();

      NodeRoleProperties nrp = new NodeRoleProperties()
      {
        NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderCredentials },
        RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Pleasant,
        Text = Properties.Resources.NodeRoleProperty_Pleasant_General,
        NodeRoleId = NodeRoleIds.CredFolder_Pleasant,
        PropertyControlFullname = "PlugInPleasant.Controls.FolderSyncPleasant",
        PropertyDataObject = new DataObjects.PleasantSyncProperties(),
        AllowedUsageType = PropertiesAllowedUsageTypes.OnlyReal,
        DoNotShowOnRootNode = true,
        HelpTopicId = 7451
      };

      plugInNodeRoleProperties.Add(nrp);

      return plugInNodeRoleProperties;
    }

    #endregion IPlugInNodeRoleProperties


    #region IPlugInNodeRoles Members

    public List<INodeRole> GetPlugInNodeRoles()
    {
      List<INodeRole> plugInNodeRoles = new List<INodeRole>();

      // ImageIds.Pleasant must match the image registered in GetPlugInImages.
      NodeRole nodeRoleCredFolder_Pleasant = new NodeRole()
      {
        NodeRoleId = NodeRoleIds.CredFolder_Pleasant,
        NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
        Text = Properties.Resources.NodeRole_Pleasant,
        ImageId = ImageIds.Pleasant
      };

      plugInNodeRoles.Add(nodeRoleCredFolder_Pleasant);

      return plugInNodeRoles;
    }

    #endregion


    #region IPlugInImages Members

    public List<IBaseImage> GetPlugInImages()
    {
      List<IBaseImage> plugInImages = new List<IBaseImage>();

      BaseImage pleasantImage = new BaseImage()
      {
        SvgImage = Properties.Resources.PleasantSvg,
        ImageId = ImageIds.Pleasant,
        Name = Properties.Resources.NodeRole_Pleasant
      };

      plugInImages.Add(pleasantImage);

      return plugInImages;
    }

    #endregion


    #region IPlugInSync Members

    public bool SupportSyncType(string type)
    {
      if (type == "Pleasant")
        return true;

      return false;
    }


    public bool SupportSyncProperties(PropertiesItemData props)
    {
      if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Pleasant)
        return true;

      return false;
    }

    /// <summary>
    /// Ignores properties with any other id. The bool result of SyncPleasant is not passed on.
    /// </summary>
    public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
    {
      if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Pleasant)
      {
        using (PleasantSync sync = new PleasantSync())
        {
          DataObjects.PleasantSyncProperties syncProps = (DataObjects.PleasantSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(DataObjects.PleasantSyncProperties), props.XmlData);
          // Sync Pleasant
          sync.SyncPleasant(parentWin, id, syncProps, showMessage);
        }
      }
    }

    /// <summary>
    /// With Guid.Empty it recurses once for each folder that has Pleasant properties, skipping
    /// excludeIds, and reports Complete whatever the individual results.
    /// </summary>
    public int SyncSilent(string type, System.Guid id, Dictionary<string, string> commands, List<System.Guid> excludeIds)
    {
      if (type == "Pleasant" && id.Equals(Guid.Empty))
      {
        List<PropertiesItemData> props = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Pleasant);

        if (props != null)
          foreach (IPropertiesItemData prop in props)
            if (excludeIds == null || !excludeIds.Contains(prop.ItemId))
              SyncSilent(type, prop.ItemId, commands, excludeIds);

        return (int)SyncSilentResult.Complete; // OK
      }

      // For a single folder, its Pleasant properties are read from the credential-folder property
      // list.
      IBaseItem item = DataAccessor.BaseItemGet(id);
      List<object> properties = DataAccessor.PropertiesItemGet(item, NodeTypeIds.FolderCredentials);

      if (type == "Pleasant") // Sync Pleasant
      {
        DataObjects.PleasantSyncProperties syncProps = (DataObjects.PleasantSyncProperties)PropertiesHelper.GetPropertyObjectFromList(properties, typeof(DataObjects.PleasantSyncProperties));

        if (item == null || syncProps == null)
          return (int)SyncSilentResult.NoSyncProperties; // No Sync Parameters from source  

        using (PleasantSync sync = new PleasantSync())
        {
          // With no owner window, folders that require a password prompt return false and are
          // reported as Failed.
          if (sync.SyncPleasant(null, item.ItemId, syncProps, true))
            return (int)SyncSilentResult.Complete; // OK
          else
            return (int)SyncSilentResult.Failed; // sync failed
        }
      } // end Pleasant

      // Any type other than "Pleasant" ends here.
      return (int)SyncSilentResult.Unknown; // Type not available
    }

    #endregion

    /// <summary>
    /// Returns "" for other systems and "?" when no ancestor has Pleasant settings or the lookup
    /// fails. Otherwise it returns the result of GetCredentialsFromPleasant. The walk stops at a
    /// missing parent or a root item, and after the first folder with settings.
    /// </summary>
    public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage)
    {
      string result = String.Empty;
      if (externalSystem == "Pleasant")
      {
        result = "?";

        // Try to find sync credprops...
        DataObjects.PleasantSyncProperties props = null;

        // Taken before baseItem is reassigned to its parents; sync stored the Pleasant credential
        // id as this external id.
        string credExtId = baseItem.ExternalId;

        while (props == null)
        {
          baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
          if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
            break;

          props = (DataObjects.PleasantSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials), typeof(DataObjects.PleasantSyncProperties));
          if (props != null)
          {
            using (PleasantSync sync = new PleasantSync())
            {
              result = sync.GetCredentialsFromPleasant(props, ref credProps, credExtId, ref errorMessage);
            }
          }
        }
      }

      return result;
    }
  }
}
