using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// Node type record with its child type relations.
    /// </summary>
    public class NodeType : INodeType, IComparable
    {
        private Guid m_NodeTypeId = Guid.Empty;
        private string m_Text;
        private Guid m_ImageId = Guid.Empty;
        private int m_TreeNum = 0;
        private List<INodeRelation> m_Childs = null;
    
        #region INodeType members

        public Guid NodeTypeId
        {
            get { return this.m_NodeTypeId; }
            set { this.m_NodeTypeId = value; }
        }

        public String Text
        {
            get { return this.m_Text; }
            set { this.m_Text = value; }
        }

        public Guid ImageId
        {
            get { return this.m_ImageId; }
            set { this.m_ImageId = value; }
        }

        public int TreeNum 
        {
            get { return this.m_TreeNum; }
            set { this.m_TreeNum = value; }
        }

        /// <summary>
        /// Never returns null: a missing list is created on first read; a null set is replaced on
        /// next read.
        /// </summary>
        public List<INodeRelation> Childs
        {
            get 
            {
                if (this.m_Childs == null)
                {
                    this.m_Childs = new List<INodeRelation>();
                }
                return this.m_Childs;
            }
            set { this.m_Childs = value; }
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
            // A null or other type sorts this instance first.
            if (!(obj is NodeType)) { return -1; }
            NodeType other = obj as NodeType;
            // Orders by Guid comparison of type ids, not by Text.
            return this.m_NodeTypeId.CompareTo(other.NodeTypeId);
        }
        #endregion

        #region Object
        /// <summary>
        /// Reference-based hash; Equals is not overridden, so both are reference-based.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

    }
}
