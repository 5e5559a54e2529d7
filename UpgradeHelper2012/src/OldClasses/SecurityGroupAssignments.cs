/*
 * Records which security idents one group holds on one data item, keyed by DataId, ObjectType,
 * ExternalId and GroupId. Equals compares those keys plus the ident lists. Clone gives a copy with
 * its own ident list. CompareTo orders by DataId, then GroupId.
 */
using System;
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
	public class SecurityGroupAssignments : ICloneable, System.IComparable
	{
		private int m_DataId;
		private ObjectTypes m_ObjectType;
		private int m_GroupId;
		private string m_GroupName;
		private List<string> m_SecurityIdents;
        /// <summary>
        /// ExternalId starts empty while SecurityIdents starts null; Equals treats a null list as
        /// different from any non-null list, even an empty one.
        /// </summary>
        private string m_ExternalId = string.Empty;

		#region publicProps

		public int DataId
		{
			get { return m_DataId; }
			set { m_DataId = value; }
		}
		public ObjectTypes ObjectType
		{
			get { return m_ObjectType; }
			set { m_ObjectType = value; }
		}
        public string ExternalId
        {
            get { return m_ExternalId; }
            set { m_ExternalId = value; }
        }
		public int GroupId
		{
			get { return m_GroupId; }
			set { m_GroupId = value; }
		}
		public string GroupName
		{
			get { return m_GroupName; }
			set { m_GroupName = value; }
		}
		public List<string> SecurityIdents
		{
			get { return m_SecurityIdents; }
			set { m_SecurityIdents = value; }
		}
		#endregion

        public override bool Equals(object obj)
        {
            if (!(obj is SecurityGroupAssignments))
            {
                return false;
            }

            SecurityGroupAssignments item = (SecurityGroupAssignments)obj;
            if (item.DataId == this.DataId && item.GroupId == this.GroupId && item.ObjectType == this.ObjectType && item.ExternalId == this.ExternalId)
            {
                if(item.SecurityIdents == null && this.SecurityIdents == null)
                {
                    return true;
                }

                if(item.SecurityIdents != null && this.SecurityIdents == null)
                {
                    return false;
                }

                if (item.SecurityIdents == null && this.SecurityIdents != null)
                {
                    return false;
                }

                // Idents are compared without regard to order: the counts must match, and each
                // ident in the other list must appear in this one, so ["a","b"] equals ["b","a"].
                if(item.SecurityIdents.Count != this.SecurityIdents.Count)
                {
                    return false;
                }

                foreach (string sec in item.SecurityIdents)
                {
                    if (!this.SecurityIdents.Contains(sec))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

		#region ICloneable Members

		public object Clone()
		{
			// MemberwiseClone copies the ints, the enum and the string references; only the list
			// needs a new instance.
			SecurityGroupAssignments returnValue = (SecurityGroupAssignments)this.MemberwiseClone();

			if (this.SecurityIdents != null)
			{
				// A fresh list stops additions or removals on the clone from changing the
				// original's idents.
				returnValue.SecurityIdents = new List<string>();
				foreach (string ident in this.SecurityIdents)
				{
					returnValue.SecurityIdents.Add(ident);
				}
			}

			return returnValue;
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			if (!(obj is SecurityGroupAssignments))
			{
				// Any other type, null included, sorts as -1.
				return -1;
			}

			SecurityGroupAssignments item = obj as SecurityGroupAssignments;

			// ObjectType and ExternalId are not compared, so entries for different object types
			// with the same DataId and GroupId compare as 0.
			if (this.DataId.Equals(item.DataId))
			{
				return this.GroupId.CompareTo(item.GroupId);
			}
			else
			{
				return this.DataId.CompareTo(item.DataId);
			}
		}

		#endregion
	}
}
