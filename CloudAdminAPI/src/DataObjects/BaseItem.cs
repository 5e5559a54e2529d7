/*
 * Models one tree item as a serializable record of Guids, text, two sort flags, a sequence number
 * and optional role, property and security lists, and defines how items compare, copy and take
 * over multi-edited values. CompareTo sets the order of items: under a parent, items of different
 * node types are grouped by node type Guid, and within a type this item's ParentSort flag chooses
 * between text order, optionally IP-aware, and Sequence order. Clone gives a copy whose property
 * data and usage lists hold cloned elements. CustomizeWithMultiEditTags copies only the tagged
 * fields from another item. The tree-list node link and the security assignments are left out of
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DevExpress.XtraTreeList.Nodes;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Access;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// Binary serialization covers every field except the two marked NonSerialized, which are null
    /// again after deserialization.
    /// </summary>
    [Serializable()]
    public class BaseItem : IBaseItem, IComparable, ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// Ids start as Guid.Empty; an empty ParentItemId makes CompareTo ignore node types and
        /// order by text or sequence only.
        /// </summary>
        private Guid m_ItemId = Guid.Empty;
        private Guid m_ParentItemId = Guid.Empty;
        private Guid m_UserId = Guid.Empty;
        private Guid m_NodeTypeId = Guid.Empty;
        private Guid m_ImageId = Guid.Empty;
        private string m_Text = string.Empty;
        private string m_Description = string.Empty;
        /// <summary>
        /// Both sort flags start true, so by default CompareTo orders by text rather than Sequence;
        /// of the two flags, only ParentSort is read by CompareTo.
        /// </summary>
        private bool m_Sort = true;
        private bool m_ParentSort = true;
        private int m_Sequence = 0;
        private bool m_Private = false;
        private string m_ExternalId = string.Empty;
        /// <summary>
        /// The three lists stay null until assigned; Clone rebuilds the two property lists element
        /// by element when they are non-null, while RoleIds is shared with the copy.
        /// </summary>
        private List<Guid> m_RoleIds = null;
        private List<PropertiesItemUsage> m_PropertiesUsage = null;
        private List<PropertiesItemData> m_PropertiesData = null;

        /// <summary>
        /// Excluded from serialization, so a deserialized item starts with null security
        /// assignments and no assigned node.
        /// </summary>
        [NonSerialized()] private List<SecurityGroupAssignments> m_SecurityAssignments = null;
        [NonSerialized()] private TreeListNode m_AssignedNode = null;

        /// <summary>
        /// Returns the tree-list node stored by SetAssignedNode, or null if none was set or the
        /// item was deserialized.
        /// </summary>
        public TreeListNode GetAssignedNode()
        {
            return m_AssignedNode;
        }

        public void SetAssignedNode(TreeListNode node)
        {
            m_AssignedNode = node;
        }
        public Guid ItemId
        {
            get { return this.m_ItemId; }
            set { this.m_ItemId = value; }
        }

        public Guid ParentItemId
        {
            get { return this.m_ParentItemId; }
            set { this.m_ParentItemId = value; }
        }

        public Guid UserId
        {
            get { return this.m_UserId; }
            set { this.m_UserId = value; }
        }

        public Guid NodeTypeId
        {
            get { return this.m_NodeTypeId; }
            set { this.m_NodeTypeId = value; }
        }

        public Guid ImageId
        {
            get { return this.m_ImageId; }
            set { this.m_ImageId = value; }
        }

        public string Text
        {
            get { return this.m_Text; }
            set { this.m_Text = value; }
        }

        public string Description
        {
            get { return this.m_Description; }
            set { this.m_Description = value; }
        }

        public bool Sort
        {
            get { return this.m_Sort; }
            set { this.m_Sort = value; }
        }

        public bool ParentSort
        {
            get { return this.m_ParentSort; }
            set { this.m_ParentSort = value; }
        }

        public int Sequence
        {
            get { return this.m_Sequence; }
            set { this.m_Sequence = value; }
        }

        public bool Private
        {
            get { return this.m_Private; }
            set { this.m_Private = value; }
        }

		public string ExternalId
		{
			get { return this.m_ExternalId; }
			set { this.m_ExternalId = value; }
		}

        public List<Guid> RoleIds
        {
            get { return this.m_RoleIds; }
            set { this.m_RoleIds = value; }
        }

        public List<PropertiesItemUsage> PropertiesUsage
        {
            get { return this.m_PropertiesUsage; }
            set { this.m_PropertiesUsage = value; }
        }

        public List<PropertiesItemData> PropertiesData
        {
            get { return this.m_PropertiesData; }
            set { this.m_PropertiesData = value; }
        }

        public List<SecurityGroupAssignments> SecurityAssignments
        {
            get { return this.m_SecurityAssignments; }
            set { this.m_SecurityAssignments = value; }
        }

        #region Object

        /// <summary>
        /// Value equality over the twelve scalar fields only; the role, property and security lists
        /// and the assigned node are not compared, so items with different property lists can still
        /// be equal. String fields compare by ordinal value, and null matches only null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BaseItem)) { return false; }
            BaseItem item = (BaseItem)obj;
            if (this.m_ItemId != item.ItemId) { return false; }
            if (this.m_ParentItemId != item.ParentItemId) { return false; }
            if (this.m_UserId != item.UserId) { return false; }
            if (this.m_NodeTypeId != item.NodeTypeId) { return false; }
            if (this.m_ImageId != item.ImageId) { return false; }
            if (this.m_Text != item.Text) { return false; }
            if (this.m_Description != item.Description) { return false; }
            if (this.m_ExternalId != item.ExternalId) { return false; }
            if (this.m_Sort != item.Sort) { return false; }
            if (this.m_ParentSort != item.ParentSort) { return false; }
            if (this.m_Sequence != item.Sequence) { return false; }
            if (this.m_Private != item.Private) { return false; }
            return true;
        }

        #endregion

        #region IComparable Members
        
        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the comparands. 
        /// Unknown Type values are greater than zero then this instance. 
        /// If the return value is zero then this instance is the same as the specified value.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Any argument that is not a BaseItem, including null, makes this instance sort first.
            if (!(obj is BaseItem)) { return -1; }
            BaseItem other = obj as BaseItem;
            
            // Favorites folders and favorites links under a parent: a different node type on the
            // other item decides by Guid order, and the same node type is ordered by this item's
            // ParentSort rule.
            if (m_ParentItemId != Guid.Empty)
            {
                if (m_NodeTypeId == NodeTypeIds.FolderFavorites || m_NodeTypeId == NodeTypeIds.FavoritesLink)
                {
                    if (m_NodeTypeId != other.m_NodeTypeId)
                    {
                        return m_NodeTypeId.CompareTo(other.NodeTypeId);
                    }
                    else 
                    {
                        if (m_ParentSort)
                        {
                            if (!ApiSettings.ExtendedSortIpInTreeNodeName)
                            {
                                return Text.CompareTo(other.Text);
                            }
                            return CompareSortIpOrText(this, other);
                        }
                        else
                        {
                            return Sequence.CompareTo(other.Sequence);
                        }
                    }
                }
            }

            // Root items, with an empty ParentItemId, skip the node type check and order by text
            // or sequence even when their types differ. Under a parent, items with types A and B
            // order by A.CompareTo(B), whatever their text.
            if (m_ParentItemId != Guid.Empty && m_NodeTypeId != other.m_NodeTypeId)
            {
                return m_NodeTypeId.CompareTo(other.NodeTypeId);
            }
            else
            {
                // The rule comes from this item's ParentSort flag; the other item's flag is not
                // read.
                if (m_ParentSort)
                {
                    if (!ApiSettings.ExtendedSortIpInTreeNodeName)
                    {
                        return Text.CompareTo(other.Text);
                    }
                    return CompareSortIpOrText(this, other);
                }
                else
                {
                    return Sequence.CompareTo(other.Sequence);
                }
            }
        }

        private int CompareSortIpOrText(BaseItem item, BaseItem other)
        {
            IPAddress ipA;
            bool isIPA = IPAddress.TryParse(item.Text, out ipA);
            IPAddress ipB;
            bool isIPB = IPAddress.TryParse(other.Text, out ipB);
            if (!isIPA || !isIPB)
            {
                return item.Text.CompareTo(other.Text);
            }

            string[] partsA = item.Text.Trim().Split('.');
            string[] partsB = other.Text.Trim().Split('.');
            // Anything but four numeric dot-separated parts (IPv6, shortened or hexadecimal forms)
            // falls back to string comparison.
            if (partsA.Length != 4 || partsB.Length != 4 || !partsA.Concat(partsB).All(cp => Int32.TryParse(cp, out int _)))
            {
                return item.Text.CompareTo(other.Text);
            }
            // Identical part strings return 0; otherwise parts are compared left to right and the
            // first unequal part decides.
            if (partsA.SequenceEqual(partsB)) return 0;
            if (Int32.Parse(partsA[0]) > Int32.Parse(partsB[0])) return 1;
            if (Int32.Parse(partsA[0]) < Int32.Parse(partsB[0])) return -1;
            if (Int32.Parse(partsA[1]) > Int32.Parse(partsB[1])) return 1;
            if (Int32.Parse(partsA[1]) < Int32.Parse(partsB[1])) return -1;
            if (Int32.Parse(partsA[2]) > Int32.Parse(partsB[2])) return 1;
            if (Int32.Parse(partsA[2]) < Int32.Parse(partsB[2])) return -1;
            if (Int32.Parse(partsA[3]) > Int32.Parse(partsB[3])) return 1;
            // Reached when the first three parts match numerically and the last part of item is
            // not larger.
            return -1;
        }

        #endregion

        #region ICloneable Members
        /// <summary>
        /// Starts from MemberwiseClone, so every field, including RoleIds, SecurityAssignments and
        /// the assigned node, is shared with the original. The two property lists are then replaced
        /// by new lists of cloned elements, so changing the copy's property data or usage entries
        /// does not reach the original.
        /// </summary>
        public object Clone()
        {
            BaseItem item = (BaseItem)this.MemberwiseClone();
            if (PropertiesData != null)
            {
                item.PropertiesData = new List<PropertiesItemData>();
                foreach (PropertiesItemData property in this.PropertiesData)
                {
                    item.PropertiesData.Add((PropertiesItemData)property.Clone());
                }
            }
            if (PropertiesUsage != null)
            {
                item.PropertiesUsage = new List<PropertiesItemUsage>();
                foreach (PropertiesItemUsage property in this.PropertiesUsage)
                {
                    item.PropertiesUsage.Add((PropertiesItemUsage)property.Clone());
                }
            }
            return item;
        }
        #endregion

        #region IMultiEditCustomizeProperties

        // This function is used to change specified properties from unit by string list of edited tags
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A template that is not an IBaseItem changes nothing. Only the tags "BaseIcon" and
            // "BaseDescription" are acted on, copying ImageId and Description from the template;
            // other tags are ignored here.
            IBaseItem customizedBaseItem = customizedProperties as IBaseItem;
            if (customizedBaseItem != null)
            {
                if (multiEditTags.Contains("BaseIcon")) { ImageId = customizedBaseItem.ImageId; }
                if (multiEditTags.Contains("BaseDescription")) { Description = customizedBaseItem.Description; }
            }
        }
        #endregion

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
