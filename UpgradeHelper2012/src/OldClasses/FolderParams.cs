/*
 * Describes a 2012 folder record and the settings that drive its synchronization. FolderParams
 * carries the folder's place in the tree, tab colour, credential choice and an always-present
 * FolderSyncParams. The enums beside it give the choices those fields store.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// A 2012 folder of connections, credentials or applications, with its synchronization.
    /// </summary>
    public class FolderParams
    {
        public int Id;
        public int ParentId;
        public int OrderNum;
        public string Name = string.Empty;
        public string Description = string.Empty;
        /// <summary>
        /// Starts at ConnectionFolder, the 0 member, until a store sets it.
        /// </summary>
        public FolderTypes FolderType;
        public bool SortAlpha;
        /// <summary>
        /// Stored on the folder itself next to its own SortAlpha.
        /// </summary>
        public bool ParentSortAlpha;
        public DateTime LastUpdate;
        public string LastUpdateBy = string.Empty;
        public string ImageId = string.Empty;
        public TabColorStyle TabColorStyle;
        public string TabColor = string.Empty;
        public string InheritedTabColor = string.Empty;
        public string ExternalIdent = string.Empty;
        public int CredentialsId;
        public CredentialsUsage CredentialsUsage;
        public int DefaultCredId;
        /// <summary>
        /// Created with the folder, so SyncParams is never null on a fresh record. Its Type starts
        /// at FolderSyncType.None.
        /// </summary>
        public FolderSyncParams SyncParams = new FolderSyncParams();
    }

    public class FolderSyncParams
    {
        public FolderSyncType Type;
        public FolderSyncMethod Method;
        public int CredId;
        public string Field = string.Empty;
        public string Source = string.Empty;
        public string Excludes = string.Empty;
        /// <summary>
        /// Starts at Ask, and NameMapping starts at NameName; both are the 0 members of their
        /// enums.
        /// </summary>
        public FolderSyncDeleteOptions DeleteOption;
        public bool FolderStructure;
        public FolderADSyncNameMapping NameMapping;
    }

    public enum FolderTypes { ConnectionFolder, CredFolder, AppFolder }

    public enum FolderSyncType { None, ActiveDirectory, CSV, VMWare }

    public enum FolderSyncMethod { ReadOnlySynch }

    public enum FolderSyncDeleteOptions { Ask, Delete, Ignore, ShowIcon }

    public enum FolderADSyncNameMapping { NameName, NameFQDN, FQDNFQDN }

    public enum FolderADSyncField { Name, objectSid }

    /// <summary>
    /// Inherit and Inherited are separate members with values 0 and 4.
    /// </summary>
    public enum TabColorStyle { Inherit, No, Custom, Random, Inherited }

    public enum CredentialsUsage { None, Inherit, Manual, Default, Own }
}
