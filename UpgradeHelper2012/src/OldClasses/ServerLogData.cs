/*
 * Holds one server log record: when it was logged, the user, the server name and id, the log id
 * and free-text details.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    public class ServerLogData
    {
        /// <summary>
        /// Fields that are never set stay at their defaults: DateTime.MinValue, 0 and null strings.
        /// </summary>
        private DateTime m_ServerLogDate;
        private string m_Username;
        private string m_Servername;
        private int m_ServerId;
        private int m_LogId;
        private string m_Details;

        #region propPublic

        public DateTime ServerLogDate
        {
            get { return m_ServerLogDate; }
            set { m_ServerLogDate = value; }
        }

        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

        public string Servername
        {
            get { return m_Servername; }
            set { m_Servername = value; }
        }

        public int ServerId
        {
            get { return m_ServerId; }
            set { m_ServerId = value; }
        }

        public int LogId
        {
            get { return m_LogId; }
            set { m_LogId = value; }
        }

        public string Details
        {
            get { return m_Details; }
            set { m_Details = value; }
        }
        public string DetailsForList
        {
            get 
            {
                // Flattens Windows line breaks for single-line display: "a\r\nb" becomes "a b",
                // while a lone "\n" is left in place.
                return m_Details.Replace("\r\n", " "); 
            }
        }
        #endregion
    }
}
