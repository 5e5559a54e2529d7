using System;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// Fixed item ids of the environment-wide items: settings, the default connection and the
    /// quick-connect item. Their properties are stored like those of any other item.
    /// </summary>
    public static class GlobalIds
    {
        public static readonly Guid ID_FOR_SETTINGS = new Guid("EB3C603C-1C12-4F4C-8069-64D4817F1B81");
        public static readonly Guid ID_DEFAULT_CONNECTION = new Guid("39EFF06A-A0BA-4146-8D88-9915E78F3B9A");
        public static readonly Guid ID_FOR_QUICKCONNECT = new Guid("AAEA0394-6150-4970-8DE3-588106D490AB");
    }
}
