/*
 * Represents a security group whose identity is its GroupId alone. Equals and GetHashCode both use
 * only GroupId, so two objects with the same id but different names count as equal and hash alike.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDSecurityGroup {
        private Guid m_GroupId;
        public Guid GroupId {
            get { return m_GroupId; }
            set { m_GroupId = value; }
        }

        private string m_Groupname;
        public string Groupname {
            get { return m_Groupname; }
            set { m_Groupname = value; }
        }

        private string m_Description;
        public string Description {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public override bool Equals(object obj) {
            if (!(obj is RDSecurityGroup)) {
                return false;
            }
            if (((RDSecurityGroup)obj).GroupId == this.GroupId) {
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            return this.GroupId.GetHashCode();
        }

        /// <summary>
        /// Orders by Groupname and returns -1 for anything that is not an RDSecurityGroup; the
        /// class does not declare IComparable, so sorting APIs only use this when it is called
        /// directly.
        /// </summary>
        public int CompareTo(object obj) {
            if (!(obj is RDSecurityGroup)) {
                return -1;
            }
            RDSecurityGroup comparer = obj as RDSecurityGroup;
            return this.Groupname.CompareTo(comparer.Groupname);
        }
    }
}
