/*
 * Log categories, with aliases that share values with the base members.
 */
namespace CloudAdminAPI.Interfaces
{
    public enum LogTypes
    {
        Error, Change, History, Security, Logbook, ItemState,
        /// <summary>
        /// Connect and Connection equal History (2), LogBook equals Logbook (4) and Login equals
        /// Security (3). Because they share values, a switch cannot list them as separate cases.
        /// </summary>
        Connect = History, Connection = History, LogBook = Logbook, Login = Security
    }
}
