/*
 * Reads and sets which usage type applies to one properties set of an item, through two PowerShell
 * cmdlets. Both require a connected environment and an existing item. The Get cmdlet accepts only
 * connections and connection folders and returns an RDPropertiesItemUsage. The Set cmdlet builds a
 * PropertiesItemUsage record from its parameters and passes it to DataAccessor.PropertiesUsageSet.
 */
using System;
using System.Management.Automation;

using CloudAdminPSModule.Helper;
using CloudAdminCommon.Access;
using CloudAdminPSModule.PSDataObjects;

namespace CloudAdminPSModule
{
  public class CmdLetPropertiesUsage
  {
    [Cmdlet(VerbsCommon.Get, "RDBaseItemPropertiesUsage")]
    public class GetRDBaseItemPropertiesUsageCommand : PSCmdlet
    {
      #region Cmdlet Parameters
      [Parameter(Mandatory = true, ValueFromPipeline = true)]
      public Guid ItemId;
      [Parameter(Mandatory = true, ValueFromPipeline = false)]
      public Guid PropertiesId;
      #endregion

      protected override void ProcessRecord()
      {
        if (!CmdLetEnvironment.Connected)
        {
          WriteWarning(Properties.Resources.NoEnvironmentConnected);
          return;
        }

        var result = DataAccessor.BaseItemGet(ItemId);
        if (result == null)
        {
          WriteObject(string.Format(Properties.Resources.ItemNotExists, ItemId), true);
          return;
        }
        // Get accepts both connections and connection folders, while Set below only checks that
        // the item exists.
        if (result.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection &&
            result.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
        {
          WriteObject(string.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
          return;
        }

        var lProperties = DataAccessor.PropertiesUsageGet(result, PropertiesId);
        RDPropertiesItemUsage lPSObj = null;
        // When no usage record is stored, a placeholder is returned that carries the ids and the
        // current user, with its UsageType left unset.
        if (lProperties == null)
        {
          lPSObj = new RDPropertiesItemUsage();
          lPSObj.ItemId = ItemId;
          lPSObj.PropertiesId = PropertiesId;
          lPSObj.UserId = DataAccessor.UserId;
        }
        else
        {
          // A stored record is converted to the PowerShell-facing object.
          lPSObj = TransformPSObjects.GetRDPropertiesItemUsage(lProperties);
        }

        WriteObject(lPSObj, true);
      }
    }

    [Cmdlet(VerbsCommon.Set, "RDBaseItemPropertiesUsage")]
    public class SetRDBaseItemPropertiesUsageCommand : PSCmdlet
    {
      #region Cmdlet Parameters
      [Parameter(Mandatory = true, ValueFromPipeline = true)]
      public Guid ItemId;
      [Parameter(Mandatory = true, ValueFromPipeline = false)]
      public Guid PropertiesId;
      [Parameter(Mandatory = true, ValueFromPipeline = false)]
      public CloudAdminAPI.DataObjects.PropertiesUsageTypes UsageType;
      [Parameter(Mandatory = false, ValueFromPipeline = false)]
      public Guid UserId;
      #endregion

      protected override void ProcessRecord()
      {
        if (!CmdLetEnvironment.Connected)
        {
          WriteWarning(Properties.Resources.NoEnvironmentConnected);
          return;
        }

        if (Guid.Empty.Equals(ItemId))
        {
          WriteWarning(Properties.Resources.NoIdOrItemSetFailed);
          return;
        }
        // No node type check here, so any existing item is accepted.
        var lItem = DataAccessor.BaseItemGet(ItemId);
        if (lItem == null)
        {
          WriteObject(string.Format(Properties.Resources.ItemNotExists, ItemId), true);
          return;
        }

        var lNewProps = new CloudAdminAPI.DataObjects.PropertiesItemUsage();
        lNewProps.ItemId = ItemId;
        lNewProps.PropertiesId = PropertiesId;
        lNewProps.UsageType = UsageType;

        // An omitted UserId arrives as Guid.Empty and is replaced by the connected user, so this
        // cmdlet never stores Guid.Empty as the user.
        if (Guid.Empty.Equals(UserId))
        {
          UserId = DataAccessor.UserId;
        }
        lNewProps.UserId = UserId;

        // The cmdlet writes nothing to the output or warning streams, whether or not the store
        // succeeds.
        DataAccessor.PropertiesUsageSet(lItem, lNewProps);
      }
    }
  }
}
