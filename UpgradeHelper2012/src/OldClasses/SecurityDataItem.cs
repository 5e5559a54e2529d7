/*
 * Identifies a secured object by numeric id, object type and an external id string, and defines
 * both equality and ordering over those same three fields.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
    public class SecurityDataItem : System.IComparable
    {
        public int Id;
        public ObjectTypes ObjectType;
        /// <summary>
        /// The external id starts empty, so items built without one still match each other on the
        /// string test.
        /// </summary>
        public string ExternalId = String.Empty;

        public SecurityDataItem()
        {

        }

        public SecurityDataItem(int id, ObjectTypes objectType)
        {
            this.Id = id;
            this.ObjectType = objectType;
            this.ExternalId = String.Empty;
        }

        public SecurityDataItem(int id, ObjectTypes objectType, string externalId)
        {
            this.Id = id;
            this.ObjectType = objectType;
            this.ExternalId = externalId;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            SecurityDataItem item = obj as SecurityDataItem;

            // Orders by Id, then ObjectType, then ExternalId; for example an item with Id 3
            // precedes one with Id 5 whatever their types.
            if (this.Id != item.Id)
            {
                return this.Id.CompareTo(item.Id);
            }

            if (this.ObjectType != item.ObjectType)
            {
                return this.ObjectType.CompareTo(item.ObjectType);
            }

            if (this.ExternalId != item.ExternalId)
            {
                return this.ExternalId.CompareTo(item.ExternalId);
            }

            // 1.CompareTo(1) evaluates to 0, so items that match on all three fields are reported
            // as equal.
            return 1.CompareTo(1);
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (!(obj is SecurityDataItem))
            {
                return false;
            }

            SecurityDataItem item = (SecurityDataItem)obj;
            // Uses the same three fields as CompareTo, so Equals agrees with a zero comparison.
            if(item.Id == this.Id && item.ObjectType == this.ObjectType && item.ExternalId == this.ExternalId)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
