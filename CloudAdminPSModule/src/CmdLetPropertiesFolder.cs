/*
 * Reads and writes the credential-assignment properties of a connection folder through two
 * PowerShell cmdlets. Both cmdlets first require a connected environment, then load the item by id
 * and reject anything that is not a connection folder, writing a message string to the output
 * instead of raising an error. The Get cmdlet turns the stored XML into an
 * AssignedCredentialsProperties object. The Set cmdlet reads that same XML, changes only the
 * parameters the caller passed, serializes it again and stores it either under the shared default
 * or under the current user.
 */
using System;
using System.Management.Automation;

using CloudAdminPSModule.Helper;
using CloudAdminCommon.Access;

namespace CloudAdminPSModule
{
  public class CmdLetPropertiesFolder
  {
    /// <summary>
    /// Returns the stored credential assignment of one connection folder per piped id, at the
    /// requested usage.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RDPropertiesConnectionFolderAssignedCreds")]
    public class GetRDPropertiesConnectionFolderAssignedCredsCommand : PSCmdlet
    {
      #region Cmdlet Parameters
      [Parameter(Mandatory = true, ValueFromPipeline = true)]
      public Guid ItemId;
      /// <summary>
      /// Optional, so when it is omitted the enum's default value is what PropertiesGet receives.
      /// </summary>
      [Parameter(Mandatory = false, ValueFromPipeline = false)]
      public CloudAdminAPI.DataObjects.PropertiesUsageTypes UsageType;
      #endregion

      protected override void ProcessRecord()
      {
        // The check runs for every record, so each piped id that arrives while disconnected
        // produces its own warning.
        if (!CmdLetEnvironment.Connected)
        {
          WriteWarning(Properties.Resources.NoEnvironmentConnected);
          return;
        }

        var result = DataAccessor.BaseItemGet(ItemId);
        if (result == null)
        {
          // Messages go to the output stream as plain strings, so a pipeline consumer receives a
          // string here instead of a properties object.
          WriteObject(string.Format(Properties.Resources.ItemNotExists, ItemId), true);
          return;
        }
        if (result.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
        {
          WriteObject(string.Format(Properties.Resources.ItemNoConnectionFolder, ItemId), true);
          return;
        }

        var xmlPropData = DataAccessor.PropertiesGet(result, CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment, UsageType);
        if (string.IsNullOrEmpty(xmlPropData))
        {
          // Missing or empty XML yields a fresh, empty properties object, so an existing folder
          // always produces an AssignedCredentialsProperties.
          WriteObject(new CloudAdminCommon.DataObjects.AssignedCredentialsProperties(), true);
          return;
        }

        var assignedCredentials = (CloudAdminCommon.DataObjects.AssignedCredentialsProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminCommon.DataObjects.AssignedCredentialsProperties), xmlPropData);
        WriteObject(assignedCredentials, true);
      }
    }

    /// <summary>
    /// Updates the credential assignment of a connection folder as a read-modify-write of its
    /// stored XML.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RDPropertiesConnectionFolderAssignedCreds")]
    public class SetRDPropertiesConnectionFolderAssignedCredsCommand : PSCmdlet
    {
      #region Cmdlet Parameters
      // Idempotenz für Properties
      // Wenn Properties Element nicht vorhanden -> Default Properties Usage ("Default") für gefundenes Object immer lesen und mit vorgegebenen Properties ändern
      [Parameter(Mandatory = false, ValueFromPipeline = true)]
      public Guid ItemId;
      // Möglichkeit der Übergabe von einzelnen Properties mit / ohne Usage
      [Parameter(Mandatory = false, ValueFromPipeline = true)]
      public Guid CredentialsItemId;
      /// <summary>
      /// Defaults to Personal, so a call without UsageType stores the change for the current user
      /// only.
      /// </summary>
      [Parameter(Mandatory = false, ValueFromPipeline = true)]
      public CloudAdminAPI.DataObjects.PropertiesUsageTypes UsageType = CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal;
      #endregion

      protected override void ProcessRecord()
      {
        if (!CmdLetEnvironment.Connected)
        {
          WriteWarning(Properties.Resources.NoEnvironmentConnected);
          return;
        }

        // ItemId is not mandatory, so an unbound id arrives as Guid.Empty and stops here with a
        // warning.
        if (Guid.Empty.Equals(ItemId))
        {
          WriteWarning(Properties.Resources.NoIdOrItemSetFailed);
          return;
        }

        var item = DataAccessor.BaseItemGet(ItemId);
        if (item == null)
        {
          WriteObject(string.Format(Properties.Resources.ItemNotExists, ItemId), true);
          return;
        }
        if (item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
        {
          WriteObject(string.Format(Properties.Resources.ItemNoConnectionFolder, ItemId), true);
          return;
        }

        // Automatic is never stored; it is treated as Default, which below also makes the stored
        // UserId Guid.Empty.
        if (UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Automatic)
        {
          UsageType = CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default;
        }

        CloudAdminCommon.DataObjects.AssignedCredentialsProperties lConnProperties = null;
        if (lConnProperties == null)
        {
          // The current stored values are read first so that fields the caller did not pass keep
          // their values when the object is written back.
          var xmlPropData = DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment, UsageType);
          if (string.IsNullOrEmpty(xmlPropData))
          {
            lConnProperties = new CloudAdminCommon.DataObjects.AssignedCredentialsProperties();
          }
          else
          {
            lConnProperties = (CloudAdminCommon.DataObjects.AssignedCredentialsProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminCommon.DataObjects.AssignedCredentialsProperties), xmlPropData);
          }

          // BoundParameters tells an omitted parameter apart from one passed explicitly, so
          // passing Guid.Empty sets CredentialsId to Guid.Empty, while omitting it keeps the
          // stored id.
          if (this.MyInvocation.BoundParameters.ContainsKey("CredentialsItemId"))
          {
            lConnProperties.CredentialsId = CredentialsItemId;
          }
        }

        string lValue = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(CloudAdminCommon.DataObjects.AssignedCredentialsProperties), lConnProperties);
        // An empty serialization result stops the cmdlet before anything is stored.
        if (string.IsNullOrEmpty(lValue))
        {
          WriteObject(Properties.Resources.TransformObjectFailed, true);
          return;
        }

        var lItem = new CloudAdminAPI.DataObjects.PropertiesItemData();
        lItem.ItemId = ItemId;
        lItem.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment;
        // Default writes the shared record with UserId Guid.Empty; Personal, for example, writes
        // it under DataAccessor.UserId.
        if (UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default)
        {
          lItem.UserId = Guid.Empty;
        }
        else
        {
          lItem.UserId = DataAccessor.UserId;
        }
        lItem.XmlData = lValue;

        // Success goes to WriteCommandDetail, not to the output stream, so nothing reaches the
        // pipeline on success; failure shows as a warning.
        if (DataAccessor.PropertiesSet(item, lItem))
        {
          WriteCommandDetail(string.Format(Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString()));
        }
        else
        {
          WriteWarning(string.Format(Properties.Resources.PropertiesUpdateFailed, ItemId.ToString()));
        }
      }
    }

    public CmdLetPropertiesFolder() { }
  }
}
