/*
 * Adds an existing item to a favorites folder as a PowerShell cmdlet, once per pipeline record.
 * ProcessRecord stops at the first failed check, in this order: no connected environment, an empty
 * ItemId, an unknown item, an unknown folder, or a folder whose node type is not FolderFavorites.
 * It then works out the private flag and asks the data accessor to create the favorite, writing
 * the new favorite's id as a command detail or a warning on failure.
 */
using System;
using System.Management.Automation;
using CloudAdminAPI;

namespace CloudAdminPSModule.CmdLet {
    public class CmdLetFavorites {

        #region AddRDFavoriteItemCommand
        [Cmdlet(VerbsCommon.Add, "RDFavoriteItem")]
        public class AddRDFavoriteItemCommand : PSCmdlet {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid FavoriteFolderId = CloudAdminCommon.Access.ConnectionManager.ID_FAVORITES_ROOT;

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool Public = true;

            protected override void ProcessRecord() {
                if (!CmdLetEnvironment.Connected) {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                Guid emptyId = Guid.Empty;
                // Mandatory binding still accepts Guid.Empty, so that value is rejected here
                // before any lookup.
                if (emptyId.Equals(this.ItemId)) {
                    WriteWarning(Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }

                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(this.ItemId);
                if (item == null) {
                    // A missing item is written to the output as a plain message string, not as a
                    // warning.
                    WriteObject(string.Format(Properties.Resources.ItemNotExists, this.ItemId), true);
                    return;
                }

                CloudAdminAPI.Interfaces.IBaseItem folder = CloudAdminCommon.Access.DataAccessor.BaseItemGet(FavoriteFolderId);
                if (folder == null) {
                    WriteObject(string.Format(Properties.Resources.ItemNotExists, FavoriteFolderId), true);
                    return;
                }

                if (folder.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderFavorites) {
                    WriteObject(string.Format(Properties.Resources.ItemNoFavFolder, this.ItemId), true);
                    return;
                }

                // A private folder forces a private favorite whatever -Public says; because Public
                // is a field, it then stays false for later pipeline records of the same
                // invocation.
                if (folder.Private) {
                    Public = false;
                }

                // The third argument is the private flag, hence the inversion of Public; a null
                // return means no favorite was created.
                CloudAdminAPI.Interfaces.IBaseItem favorite = CloudAdminCommon.Access.DataAccessor.AddFavoriteItem(item, folder, !Public);
                if (favorite != null) {
                    this.WriteCommandDetail(string.Format(Properties.Resources.FavoriteAddedSuccessful, favorite.ItemId.ToString()));
                } else {
                    WriteWarning(string.Format(Properties.Resources.FavoriteAddedFailed, this.ItemId.ToString()));
                }
            }
        }
        #endregion

    }
}
