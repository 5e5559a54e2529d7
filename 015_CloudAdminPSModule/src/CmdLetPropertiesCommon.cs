/*
 * Provides the Remove-RDProperties cmdlet, which deletes a properties entry of an item through
 * DataAccessor.PropertiesRemove once the environment is connected and the item has been found. The
 * DefaultValues switch decides which user id goes into the request object.
 */
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Security;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace CloudAdminPSModule
{
    public class CmdLetPropertiesCommon
    {
        public CmdLetPropertiesCommon()
        {
        }

        #region Remove-RDProperties
        [Cmdlet(VerbsCommon.Remove, "RDProperties")]
        public class RemoveRDPropertiesCommand : PSCmdlet
        {
            /// <summary>
            /// Optional and bound from the pipeline; when omitted it stays at its default and is
            /// still looked up, so the existence check decides whether anything is sent.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid RolePropertyId;
            /// <summary>
            /// Defaults to true, so unless the caller passes false the request carries an empty
            /// user id instead of the connected user's id.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool DefaultValues = true;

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

                // build parameters to send.
                PropertiesItemData pv = new PropertiesItemData();
                pv.ItemId = ItemId;
                pv.PropertiesId = RolePropertyId;
                // With DefaultValues set to false, the connected user's id from DataAccessor is
                // placed in the request instead.
                if (DefaultValues)
                {
                    pv.UserId = Guid.Empty;
                }
                else
                {
                    pv.UserId = DataAccessor.UserId;
                }

                // send object to remove.
                DataAccessor.PropertiesRemove(pv);
            }
        }
        #endregion
    }
}
