using System;
using System.Collections;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Called when the sessions of the connections have been read; errorMessages holds, per
    /// connection id, the error text ("" when the sessions were read).
    /// </summary>
    public delegate void SessionWatcherRefreshCompletedDelegate(List<Guid> connIds, Hashtable errorMessages, object userParam);
}
