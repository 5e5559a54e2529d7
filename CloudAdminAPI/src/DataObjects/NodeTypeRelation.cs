/*
 * Describes one node type relation for INodeRelation, the kind NodeType keeps in its Childs list:
 * a node type Guid, a parent type Guid, a sequence number and two flags for new items. Both Guids
 * start as Guid.Empty, Sequence as zero and both flags as false.
 */
using System;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.DataObjects
{
    public class NodeTypeRelation : INodeRelation
    {
        private Guid m_NodeTypeId = System.Guid.Empty;
        private Guid m_ParentNodeTypeId = System.Guid.Empty;
        private int m_Sequence = 0;
        private bool m_DefaultNew = false;
        private bool m_ReadOnlyNew = false;
       
        public Guid NodeTypeId
        {
            get { return this.m_NodeTypeId; }
            set { this.m_NodeTypeId = value; }
        }

        /// <summary>
        /// Exposed as NodeParentTypeId but backed by m_ParentNodeTypeId; both names refer to the
        /// same value.
        /// </summary>
        public Guid NodeParentTypeId 
        {
            get { return this.m_ParentNodeTypeId; }
            set { this.m_ParentNodeTypeId = value; }
        }

        public int Sequence
        {
            get { return this.m_Sequence; }
            set { this.m_Sequence = value; }
        }

        public bool DefaultNew 
        {
            get { return this.m_DefaultNew; }
            set { this.m_DefaultNew = value; }
        }

        public bool ReadOnlyNew
        {
            get { return this.m_ReadOnlyNew; }
            set { this.m_ReadOnlyNew = value; }
        }
    }
}
