/*
 * Carries the details of one entry as plain auto-properties with no logic, constructor or
 * validation. Every member is a string except date, which is a DateTime, and unset string
 * properties stay null.
 */
using System;

namespace PlugInPasswordDepot.DataObjects
{
    public class EntryDetails
    {
        #region Properties

        public string name { get; set; }

        public string fingerprint { get; set; }
        public string parentfingerprint { get; set; }
        public string itemclass { get; set; }
        public string login { get; set; }
        public string pass { get; set; }
        public string url { get; set; }
        public string importance { get; set; }
        /// <summary>
        /// Because date is a value type it can never be null; if it is never assigned it holds
        /// default(DateTime), which equals DateTime.MinValue.
        /// </summary>
        public DateTime date { get; set; }
        public string comment { get; set; }
        /// <summary>
        /// Unlike date, expirydate is held as a string, so no date parsing or checking happens
        /// here.
        /// </summary>
        public string expirydate { get; set; }
        public string tags { get; set; }
        public string author { get; set; }
        public string category { get; set; }
        public string icon { get; set; }
        public string secondeye { get; set; }
        public string hash { get; set; }
        public string secondpass { get; set; }
        public string template { get; set; }
        public string acm { get; set; }
        public string paramstr { get; set; }
        public string loginid { get; set; }
        public string passid { get; set; }
        public string donotaddon { get; set; }
        public string markassafe { get; set; }
        public string safemode { get; set; }
        public string istemplate { get; set; }
        public string infotemplate { get; set; }
        public string usetabs { get; set; }
        public string islink { get; set; }
        public string linkeditem { get; set; }
        #endregion
    }
}
