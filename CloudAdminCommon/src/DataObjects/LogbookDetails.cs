/*
 * Serializable holder for the free-text details of a logbook entry, empty by default.
 */
using System;

namespace CloudAdminCommon.DataObjects
{
    [Serializable]
    public class LogbookDetails
    {
        public string Details { get; set; } = string.Empty;
    }
}
