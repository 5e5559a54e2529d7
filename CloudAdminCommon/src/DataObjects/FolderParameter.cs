/*
 * Serializable wrapper around the BaseItem of one folder; it is null until set.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// A folder item.
    /// </summary>
    [Serializable]
    public class FolderParameter
    {
        public BaseItem BaseItem { get; set; }
    }
}
