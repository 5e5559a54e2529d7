using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// Serializable data record holding the property XML of one item for one properties definition
    /// and user.
    /// </summary>
    [Serializable()]
    public class PropertiesItemData : IPropertiesItemData, ICloneable
    {
        private Guid m_ItemId = Guid.Empty;
        private Guid m_PropertiesId = Guid.Empty;
        private Guid m_UserId = Guid.Empty;
        private string m_XmlData;

        public Guid ItemId
        {
            get { return this.m_ItemId; }
            set { this.m_ItemId = value; }
        }

        public Guid PropertiesId
        {
            get { return this.m_PropertiesId; }
            set { this.m_PropertiesId = value; }
        }

        public Guid UserId
        {
            get { return this.m_UserId; }
            set { this.m_UserId = value; }
        }

        public string XmlData
        {
            get { return this.m_XmlData; }
            set { this.m_XmlData = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Shallow copy; every field is a Guid or an immutable string, so the copy shares nothing
        /// that can be changed.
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
            // A null or any other type compares unequal.
            if (!(obj is PropertiesItemData)) { return false; }
            PropertiesItemData item = (PropertiesItemData)obj;
            if (this.UserId != item.UserId) { return false; }
            if (this.ItemId != item.ItemId) { return false; }
            if (this.PropertiesId != item.PropertiesId) { return false; }
            // string.Equals treats two null XmlData values as equal.
            return string.Equals(this.XmlData, item.XmlData);
        }

        /// <summary>
        /// Copies each element into a new list; a null list throws, an empty list gives an empty
        /// one.
        /// </summary>
        public static List<PropertiesItemData> Clone(List<PropertiesItemData> list)
        {
            List<PropertiesItemData> clonedList = new List<PropertiesItemData>();

            foreach (PropertiesItemData prop in list)
            {
                clonedList.Add((PropertiesItemData)prop.Clone());
            }
            return clonedList;
        }

        /// <summary>
        /// Hash over the same fields that Equals compares, so two equal copies land in the
        /// same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_UserId.GetHashCode() ^ this.m_ItemId.GetHashCode() ^ this.m_PropertiesId.GetHashCode()
                ^ (this.m_XmlData == null ? 0 : this.m_XmlData.GetHashCode());
        }

        #endregion
        
    }
}
