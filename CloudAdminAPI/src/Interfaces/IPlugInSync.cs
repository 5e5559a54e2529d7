/*
 * Support checks by type string or by properties item, plus a windowless SyncSilent that returns
 * an int and a windowed SyncFolder.
 */
using CloudAdminAPI.DataObjects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInSync
    {
        bool SupportSyncType(string type);
        bool SupportSyncProperties(PropertiesItemData props);

        int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds);
        /// <summary>
        /// The default of true is compiled into each caller, so changing it here requires
        /// recompiling those callers.
        /// </summary>
        void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true);

    }
}
