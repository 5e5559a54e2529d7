namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// How ConnectionSyncHelper / CredSyncHelper.SyncSubObjects merge a source tree into the
    /// folder below the start item.
    /// </summary>
    public class SyncOptions
    {
        /// <summary>
        /// What happens to items below the start folder that the source no longer has. The
        /// numbers are the indexes of the delete option combo boxes (and are stored in the sync
        /// properties); the second names are aliases of the same options.
        /// </summary>
        public enum SyncDeleteOptions
        {
            Delete = 0,
            ShowDeleteIcon = 1,
            Ignore = 2,
            PromptForDeletion = 3,

            DeleteIfNotFound = Delete,
            ShowInvalidItems = ShowDeleteIcon,
            None = Ignore,
            NoDelete = Ignore,
            DeleteNone = Ignore,
            Ask = PromptForDeletion
        }

        /// <summary>
        /// Credential syncs: Import stores the credentials read from the source, External lets
        /// the source's plug-in resolve them when they are used.
        /// </summary>
        public enum SyncTypes
        {
            Import = 0,
            External = 1
        }

        public SyncDeleteOptions DeleteOption { get; set; } = SyncDeleteOptions.Ignore;

        /// <summary>
        /// Existing items are found by their external id (and get the source's id); otherwise
        /// by their name in the folder the source puts them in.
        /// </summary>
        public bool SyncExternalId { get; set; } = true;

        /// <summary>
        /// Only adds and updates; nothing is deleted or marked.
        /// </summary>
        public bool ImportOnly { get; set; }

        /// <summary>
        /// Reports the result as an import (a message with the counts at the end).
        /// </summary>
        public bool MessageImport { get; set; }

        /// <summary>
        /// Items found anywhere below the start folder stay in the folder the user moved them to.
        /// </summary>
        public bool IgnoreDestination { get; set; }

        /// <summary>
        /// The destination (host name) of existing connections is not changed.
        /// </summary>
        public bool IgnoreDestinationField { get; set; }

        /// <summary>
        /// Credentials are marked to be resolved by the source system when used.
        /// </summary>
        public bool ResolveCredExternal { get; set; }

        /// <summary>
        /// The personal folder of the source (external id PersonalFolderExternalIdentifier) is
        /// left out, and so is its counterpart below the start folder.
        /// </summary>
        public bool ExcludePersonalFolder { get; set; }

        /// <summary>
        /// Everything at the top of the source except the personal folder is left out, and so
        /// are the counterparts below the start folder.
        /// </summary>
        public bool ExcludePublicFolders { get; set; }

        public string PersonalFolderExternalIdentifier { get; set; } = string.Empty;
    }
}
