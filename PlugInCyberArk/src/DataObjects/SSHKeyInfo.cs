/*
 * Holds a ppkFilename and its ExpirationTime, which stays DateTime.MinValue until set.
 */
using System;

namespace PlugInCyberArk.DataObjects
{
    public class SSHKeyInfo
    {
        public string ppkFilename
        {
            get; set;
        }

        public DateTime ExpirationTime
        {
            get; set;
        }
    }
}
