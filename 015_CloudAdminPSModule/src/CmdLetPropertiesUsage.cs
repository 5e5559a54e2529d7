/*
 * Provides cmdlets that read and write the usage setting of a properties set on a base item. Get
 * loads the item and requires a connection or connections-folder node type. It then asks
 * DataAccessor for the stored usage and converts it to the PowerShell-facing
 * RDPropertiesItemUsage, or builds a placeholder when nothing is stored. Set checks that the item
 * id is set and the item exists, fills a PropertiesItemUsage from its parameters and sends it
 * through DataAccessor.PropertiesUsageSet.
 */
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminPSModule.Helper;
using CloudAdminPSModule.PSDataObjects;
using System;
using System.Management.Automation;

namespace CloudAdminPSModule
{
    public class CmdLetPropertiesUsage
    {
        public CmdLetPropertiesUsage()
        {
        }

        #region Get-RDBaseItemPropertiesUsage
        [Cmdlet(VerbsCommon.Get, "RDBaseItemPropertiesUsage")]
        public class GetRDBaseItemPropertiesUsageCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid PropertiesId;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // load rd base item to check.
                IBaseItem rdb = DataAccessor.BaseItemGet(ItemId);
                if (rdb == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // only allow changes for rd users on fodlers.
                if (rdb.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection && rdb.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // May return null when no usage is stored for this item and properties pair; the
                // branch below handles that case.
                IPropertiesItemUsage rdpiu = DataAccessor.PropertiesUsageGet(ItemId, PropertiesId);

                RDPropertiesItemUsage iiu = null;
                // When no usage is stored, a fresh object is built with the requested ids and the
                // connected user, and its other fields keep their defaults. The caller therefore
                // always receives one object per piped item.
                if (rdpiu == null)
                {
                    iiu = new RDPropertiesItemUsage();
                    iiu.ItemId = ItemId;
                    iiu.PropertiesId = PropertiesId;
                    iiu.UserId = DataAccessor.UserId;
                }
                else
                {
                    // TransformPSObjects maps the API interface onto the PowerShell data object
                    // that is written out.
                    iiu = TransformPSObjects.GetRDPropertiesItemUsage(rdpiu);
                }

                WriteObject(iiu, true);
            }
        }
        #endregion

        #region Set-RDBaseItemPropertiesUsage
        [Cmdlet(VerbsCommon.Set, "RDBaseItemPropertiesUsage")]
        public class SetRDBaseItemPropertiesUsageCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid PropertiesId;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public PropertiesUsageTypes UsageType;
            /// <summary>
            /// Optional; if left unset it is replaced below by the connected user's id.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public Guid UserId;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // sanity check.
                if (Guid.Empty.Equals(ItemId))
                {
                    // An unset ItemId stops the cmdlet here with a warning, before any lookup is
                    // made.
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }

                // load rd base item to check.
                IBaseItem rdb = DataAccessor.BaseItemGet(ItemId);
                if (rdb == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // Built from the parameters alone; any usage that is already stored is not read
                // first.
                PropertiesItemUsage iiu = new PropertiesItemUsage();
                iiu.ItemId = ItemId;
                iiu.PropertiesId = PropertiesId;
                iiu.UsageType = UsageType;
                // The fallback writes into the bound UserId field itself, so later pipeline
                // records in the same invocation keep the connected user's id instead of falling
                // back again.
                if (Guid.Empty.Equals(UserId))
                {
                    UserId = DataAccessor.UserId;
                }
                iiu.UserId = UserId;

                // send it over!
                DataAccessor.PropertiesUsageSet(iiu);
            }
        }
        #endregion
    }
}
