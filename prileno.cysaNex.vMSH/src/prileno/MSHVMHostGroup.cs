/*
 * Models one node of a tree of host groups. Each node keeps lists of child groups and host names
 * plus a link to its parent, along with optional descriptive values. The constructor takes the
 * path, name and ID, sets every other value to null and creates four empty lists, so the list
 * properties are never null on a constructed object. The list properties are get-only, so callers
 * change membership by adding to or removing from the returned lists rather than replacing them.
 * Nothing in the class keeps the parent link, the direct child lists and the All lists in step, so
 * whoever builds the tree must update each one.
 */
using System;
using System.Collections.Generic;

namespace prileno
{
    namespace cysaNex
    {
        namespace vMSH
        {
            /// <summary>
            /// Equals is not overridden, so two instances built with the same ID are different
            /// objects. List.Contains and Remove on ChildGroups therefore match by reference, not
            /// by ID.
            /// </summary>
            public class MSHVMHostGroup
            {
                /// <summary>
                /// The four list fields are written only by the constructor, so the lists created
                /// there last for the object's whole life. A caller holding one of them sees later
                /// additions.
                /// </summary>
                private List<MSHVMHostGroup> m_AllChildGroups = null;
                private List<string> m_AllChildHosts = null;
                private List<MSHVMHostGroup> m_ChildGroups = null;
                private List<string> m_Hosts = null;
                private bool? _AllowUnencryptedTransfers = null;
                private DateTime? _CreationDate = null;
                private string _Creator = null;
                private string _Description = null;
                private string _ID = null;
                private bool? _InheritNetworkSettings = null;
                private bool? _IsFullyCached = null;
                private bool? _IsRoot = null;
                private bool? _MarkedForDeletion = null;
                private DateTime? _ModificationDate = null;
                private string _ModifiedBy = null;
                private string _Name = null;
                /// <summary>
                /// Only a reference to the parent. Setting it does not add this group to the
                /// parent's ChildGroups, and adding a group to ChildGroups does not set this.
                /// </summary>
                private MSHVMHostGroup _ParentHostGroup = null;
                private string _Path = null;
                private string _ServerConnection = null;

                /// <summary>
                /// Returns the live list, not a copy, so AllChildGroups.Add(g) changes this group's
                /// state directly. Nothing fills it from ChildGroups.
                /// </summary>
                public List<MSHVMHostGroup> AllChildGroups
                {
                    get { return m_AllChildGroups; }
                }

                public List<string> AllChildHosts
                {
                    get { return m_AllChildHosts; }
                }

                /// <summary>
                /// Once both ChildGroups and ParentHostGroup are set, a recursive walk that follows
                /// both links will revisit nodes. A downward walk should therefore follow
                /// ChildGroups only.
                /// </summary>
                public List<MSHVMHostGroup> ChildGroups
                {
                    get { return m_ChildGroups; }
                }

                /// <summary>
                /// Hosts are kept as plain strings, so duplicates are not rejected and matching is
                /// by string equality.
                /// </summary>
                public List<string> Hosts
                {
                    get { return m_Hosts; }
                }

                public bool? AllowUnencryptedTransfers
                {
                    get
                    {
                        return _AllowUnencryptedTransfers;
                    }

                    set
                    {
                        _AllowUnencryptedTransfers = value;
                    }
                }
                public DateTime? CreationDate
                {
                    get
                    {
                        return _CreationDate;
                    }

                    set
                    {
                        _CreationDate = value;
                    }
                }
                public string Creator
                {
                    get
                    {
                        return _Creator;
                    }

                    set
                    {
                        _Creator = value;
                    }
                }
                public string Description
                {
                    get
                    {
                        return _Description;
                    }

                    set
                    {
                        _Description = value;
                    }
                }
                public string ID
                {
                    get
                    {
                        return _ID;
                    }

                    set
                    {
                        _ID = value;
                    }
                }
                public bool? InheritNetworkSettings
                {
                    get
                    {
                        return _InheritNetworkSettings;
                    }

                    set
                    {
                        _InheritNetworkSettings = value;
                    }
                }
                public bool? IsFullyCached
                {
                    get
                    {
                        return _IsFullyCached;
                    }

                    set
                    {
                        _IsFullyCached = value;
                    }
                }
                public bool? IsRoot
                {
                    get
                    {
                        return _IsRoot;
                    }

                    set
                    {
                        _IsRoot = value;
                    }
                }
                public bool? MarkedForDeletion
                {
                    get
                    {
                        return _MarkedForDeletion;
                    }

                    set
                    {
                        _MarkedForDeletion = value;
                    }
                }
                public DateTime? ModificationDate
                {
                    get
                    {
                        return _ModificationDate;
                    }

                    set
                    {
                        _ModificationDate = value;
                    }
                }
                public string ModifiedBy
                {
                    get
                    {
                        return _ModifiedBy;
                    }

                    set
                    {
                        _ModifiedBy = value;
                    }
                }

                public string Name
                {
                    get
                    {
                        return _Name;
                    }

                    set
                    {
                        _Name = value;
                    }
                }
                public MSHVMHostGroup ParentHostGroup
                {
                    get
                    {
                        return _ParentHostGroup;
                    }

                    set
                    {
                        _ParentHostGroup = value;
                    }
                }
                public string Path
                {
                    get
                    {
                        return _Path;
                    }

                    set
                    {
                        _Path = value;
                    }
                }
                public string ServerConnection
                {
                    get
                    {
                        return _ServerConnection;
                    }

                    set
                    {
                        _ServerConnection = value;
                    }
                }

                /// <summary>
                /// No argument is checked, so a null path, name or id is stored as given.
                /// </summary>
                public MSHVMHostGroup(string path, string name, string id)
                {
                    Name = name;
                    Path = path;
                    ID = id;

                    // Each of these goes through its property setter, which only stores the value.
                    // All other values therefore end up null, the same as their field
                    // initializers.
                    AllowUnencryptedTransfers = null;
                    CreationDate = null;
                    Creator = null;
                    Description = null;
                    InheritNetworkSettings = null;
                    IsFullyCached = null;
                    IsRoot = null;
                    MarkedForDeletion = null;
                    ModificationDate = null;
                    ModifiedBy = null;
                    ParentHostGroup = null;
                    ServerConnection = null;

                    // Created here and nowhere else. Because the list properties have no setters,
                    // these four instances are the ones callers add to.
                    m_AllChildGroups = new List<MSHVMHostGroup>();
                    m_ChildGroups = new List<MSHVMHostGroup>();
                    m_AllChildHosts = new List<string>();
                    m_Hosts = new List<string>();
                }
            }
        }
    }
}
