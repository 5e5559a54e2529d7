/*
 * Declares operations for signing in, reading one credential by identifier, and filling
 * caller-supplied lists with vaults and their credentials; lists and the private folder id come
 * back through ref parameters.
 */
using System.Collections.Generic;
using System.Management.Automation;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using PlugIn1Password.DataObjects;

namespace PlugIn1Password.Helper
{
    public interface SyncHelper
    {
        bool Logon1Password();

        bool GetSingleCreds(ref CredentialsProperties credProps, string ident);

        void GetCredsFromVault(ref List<CredSyncParameter> syncList, ref string externalIdPrivateFolder, string uuid, bool onlyShared);
        void GetVaults(ref List<CredSyncParameter> syncList, ref string externalIdPrivateFolder);
        void GetVaultsOnly(ref List<FolderItem> folderList);
    }
}
