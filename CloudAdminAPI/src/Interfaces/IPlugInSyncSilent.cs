/*
 * Plug-in contract to check whether a sync type is supported and to run a silent sync by id with
 * string commands.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInSyncSilent
    {
        bool SupportSyncType(string type);
        int SyncSilent(string type, Guid id, Dictionary<string, string> commands );
    }
}
