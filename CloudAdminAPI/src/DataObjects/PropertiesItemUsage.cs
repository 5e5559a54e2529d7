/*
 * Records how one item uses one properties entry for one user, as an item Guid, user Guid,
 * properties Guid and usage type. Equals and GetHashCode use the same four fields, so equal
 * records hash alike and work as dictionary keys or set members. Clone copies a single record, and
 * the static Clone builds a new list of cloned records.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.DataObjects
{
    [Serializable()]
    public class PropertiesItemUsage : IPropertiesItemUsage, ICloneable
    {
        private Guid m_ItemId = Guid.Empty;
        private Guid m_UserId = Guid.Empty;
        private Guid m_PropertiesId = Guid.Empty;
        private PropertiesUsageTypes m_UsageType;

        public Guid ItemId
        {
            get { return this.m_ItemId; }
            set { this.m_ItemId = value; }
        }

        public Guid UserId
        {
            get { return this.m_UserId; }
            set { this.m_UserId = value; }
        }

        public Guid PropertiesId
        {
            get { return this.m_PropertiesId; }
            set { this.m_PropertiesId = value; }
        }

        public PropertiesUsageTypes UsageType
        {
            get { return this.m_UsageType; }
            set { this.m_UsageType = value; }
        }

        #region ICloneable Members
        /// <summary>
        /// A shallow copy of the four fields; the three Guids are value types, so they are
        /// independent in the copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
        
        #region Object Members

        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this instance/</param>
        /// <returns>
        /// true if the instance is equal to the specified value; otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (!(obj is PropertiesItemUsage)) { return false; }
            PropertiesItemUsage item = (PropertiesItemUsage)obj;
            if (!this.ItemId.Equals(item.ItemId)) { return false; }
            if (!this.PropertiesId.Equals(item.PropertiesId)) { return false; }
            if (!this.UsageType.Equals(item.UsageType)) { return false; }
            return this.UserId.Equals(item.UserId);
        }


        /// <summary>
        /// Value-based hash over the same fields that Equals compares, so equal instances
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // The 17/31 multiply-and-add mixes the four field hashes in order; unchecked lets the
            // multiplication wrap on overflow instead of throwing in a checked build.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + this.m_ItemId.GetHashCode();
                hash = hash * 31 + this.m_UserId.GetHashCode();
                hash = hash * 31 + this.m_PropertiesId.GetHashCode();
                hash = hash * 31 + this.m_UsageType.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Returns a new list of cloned elements in the same order; an empty list gives an empty
        /// list, and a null list makes the foreach throw NullReferenceException.
        /// </summary>
        public static List<PropertiesItemUsage> Clone(List<PropertiesItemUsage> list)
        {
            List<PropertiesItemUsage> clonedList = new List<PropertiesItemUsage>();

            foreach (PropertiesItemUsage item in list)
            {
                clonedList.Add((PropertiesItemUsage)item.Clone());
            }
            return clonedList;
        }
        #endregion
    }
}
