/*
 * Holds a console user's Id, Username, Domain and Sid for PowerShell output;
 * TransformPSObjects.GetRDUser fills it from a ConsoleUser. The strings start empty and Id as
 * Guid.Empty.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDUser {
        private Guid m_Id;
        public Guid Id {
            get { return m_Id; }
            set { m_Id = value; }
        }
        private string m_Username = string.Empty;
        public string Username {
            get { return m_Username; }
            set { m_Username = value; }
        }
        private string m_Domain = string.Empty;
        public string Domain {
            get { return m_Domain; }
            set { m_Domain = value; }
        }
        private string m_Sid = string.Empty;
        public string Sid {
            get { return m_Sid; }
            set { m_Sid = value; }
        }
    }
}
