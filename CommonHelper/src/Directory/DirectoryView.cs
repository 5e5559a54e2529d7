/*
 * Represents one node of a directory tree addressed by an LDAP-style path, holding its path,
 * display name, node type, parent and depth. When a DirProvider is attached, Children and IsLeafe
 * each run a one-level search below the node's path with the stored filter on first read and cache
 * the answer. Children built that way get the same provider and filter, so the tree expands lazily
 * level by level. Without a provider, children come only from a constructor argument or the
 * Children setter. ROOT and DOMAIN nodes derive their display name from the path, and every node's
 * Level counts its ancestors when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Collections.Specialized;

using CommonHelper.Helper;

namespace CommonHelper.Directory
{
	#region class DirectoryView

	public class DirectoryView
	{
		#region definition of variables

		// propertie variables
		private string m_nodeName;  // the "real" node name
		/// <summary>
		/// Display name: for ROOT and DOMAIN nodes with a multi-part path it is built in
		/// initialize, otherwise it is the dispName argument.
		/// </summary>
		private string m_Name;      // if there is a alias in the services.mas file, the name will be changed
		private TreeNodeType m_NodeType;
		private List<DirectoryView> m_children;
		private DirectoryView m_parent;
		/// <summary>
		/// Ancestor count taken at construction; later changes to Parent do not update it.
		/// </summary>
		private int m_level;
		private bool m_IsLeaf = false;
		private DirProvider m_dirProvider = null;
    /// <summary>
    /// Set once Children has loaded or been assigned; from then on Children returns m_children
    /// without searching.
    /// </summary>
    private bool m_dirSyncChildren = false;
    /// <summary>
    /// Set once IsLeafe has computed m_IsLeaf; the leaf state is never recomputed, even if Children
    /// is assigned later.
    /// </summary>
    private bool m_dirSyncLeaf = false;
    private string m_searchFilter = String.Empty;

		#endregion
    /// <summary>
    /// Leaves every field at its default: null names and parent, no provider, level 0 and no
    /// children.
    /// </summary>
    public DirectoryView()
    {
    }

    #region constructors

    // constructor to oberwrite all variables
    public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, List<DirectoryView> children, DirectoryView parent, DirProvider dirProv, string searchFilter)
		{
			initialize(nodeName, dispName, nodeType, children, parent, dirProv, searchFilter);
		}

    //for inner usage where dirProv and searchFilter is already initialized with parent
    public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, List<DirectoryView> children, DirectoryView parent)
    {
      // Passes null for provider and filter and copies nothing from parent, so the node lists only
      // the children given here.
      initialize(nodeName, dispName, nodeType, children, parent, null, null);
    }

		//constructor to use for collect nodes without child in constructorCall
		public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView parent, DirProvider dirProv, string searchFilter)
		{
			initialize(nodeName, dispName, nodeType, null, parent, dirProv, searchFilter);
		}

    //constructor to use for collect nodes without child in constructorCall
    public DirectoryView(string nodeName, TreeNodeType nodeType, DirectoryView parent, DirProvider dirProv, string searchFilter)
    {
      // The display name is taken from the first path component, e.g. "OU=Sales,DC=corp" gives
      // "Sales".
      initialize(nodeName, getNameFromPath(nodeName), nodeType, null, parent, dirProv, searchFilter);
    }

    //for inner usage where dirProv and searchFilter is already initialized with parent
    public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView parent)
		{
			// With no provider or filter, this node's Children stays null until assigned, and
			// IsLeafe reports true.
			initialize(nodeName, dispName, nodeType, null, parent, null, null);
		}

		// function to initialize the object
		private void initialize(string nodeName, string dispName, TreeNodeType nodeType, List<DirectoryView> children, DirectoryView parent, DirProvider dirProv, string searchFilter)
		{
			m_nodeName = nodeName;
			m_NodeType = nodeType;
			m_children = children;
			m_parent = parent;
			m_dirProvider = dirProv;
      m_searchFilter = searchFilter;

			// for a root or a domain node the name is built from the LDAP path
			if (nodeType == TreeNodeType.ROOT || nodeType == TreeNodeType.DOMAIN)
			{
				// we will set the level to 0
				m_level = 0;
				// Example: "CN=Users,OU=Staff,DC=corp,DC=com" first gives "corp.com" from the dc
				// parts and then "corp.com/Staff/Users", with the other parts listed from the
				// domain outward.
				string[] parts = nodeName.Split(new char[] {','});
				m_Name = string.Empty;

				if(parts.Length > 1)
				{
					string tail = string.Empty, lowerPart;
					foreach (string sLDAP in parts)
					{
						lowerPart = sLDAP.ToLower().Trim();
						// Domain parts are matched and copied in lower case, so "DC=Corp" becomes
						// "corp"; the other parts keep their case.
						if(lowerPart.StartsWith("dc="))
						{
							if (m_Name.Length == 0)
							{
								m_Name = lowerPart.Substring(3);
							}
							else
							{
								m_Name = m_Name + "." + lowerPart.Substring(3);
							}
						}
					}

					tail = string.Empty;
					foreach (string sLDAP in parts)
					{
						lowerPart = sLDAP.ToLower().Trim();
						// Prepending reverses the order of the non-domain parts; parts of three
						// characters or fewer have no value after the prefix and are skipped.
						if (!lowerPart.StartsWith("dc=") && lowerPart.Length > 3)
						{
							tail = sLDAP.Substring(3) + "/" + tail;
						}                      
					}

					if (tail.Length > 0)
					{
						// Drops the trailing slash; with no non-domain parts the name stays the
						// dotted domain alone, and with no domain parts it starts with a slash.
						m_Name = m_Name + "/" + tail.Substring(0, tail.Length - 1);
					}
				}
				else // shouln't never happen
				{
					// A path without a comma keeps the dispName given.
					m_Name = dispName;
				}
			}
			else
			{
				m_Name = dispName;
			}

			// we will check the level we are in
			int level = 0;
			DirectoryView tmpParent = parent;
			while(tmpParent != null)
			{
				level ++;
				tmpParent = tmpParent.Parent;
			}
			// Replaces the 0 set above, so a ROOT or DOMAIN node created under a parent still gets
			// its true depth; e.g. a node whose parent is a root gets 1.
			m_level = level;
		}

    #endregion

    #region Properties

    /// <summary>
    /// Compares by NodeName against the parent's first child, so reading it can trigger the
    /// parent's directory search. The parent's list must be loaded and non-empty, and a sibling
    /// sharing this NodeName also counts as first.
    /// </summary>
    public bool IsFirstChild
    {
      get
      {
        if (Parent == null)
          return true;

        if (Parent.Children[0].NodeName.Equals(NodeName))
          return true;

        return false;
      }
    }

    /// <summary>
    /// Same rules as IsFirstChild, checked against the parent's last child.
    /// </summary>
    public bool IsLastChild
    {
      get
      {
        if (Parent == null)
          return true;

        if (Parent.Children[Parent.Children.Count - 1].NodeName.Equals(NodeName))
          return true;

        return false;
      }
    }

    /// <summary>
    /// With a provider, runs a one-level search without requesting attributes and calls the node a
    /// leaf when it finds no records. Without a provider, a node is a leaf only while Children is
    /// null, so an empty assigned list counts as non-leaf. This search is separate from the one in
    /// Children, and the answer is cached after the first read.
    /// </summary>
    public bool IsLeafe
		{
			get
			{
        if (!m_dirSyncLeaf)
        {
          if (m_dirProvider != null)
          {
            // we will check with filter if we are a leave or can get children
            if (m_dirProvider.ExecuteSearch(m_searchFilter, m_nodeName, SearchScope.OneLevel, null) > 0)
              m_IsLeaf = false;
            else
              m_IsLeaf = true;
          }
          else
          {
            if (Children == null)
              m_IsLeaf = true;
            else
              m_IsLeaf = false;
          }
          m_dirSyncLeaf = true;
        }
				return m_IsLeaf;
			}
		}

    /// <summary>
    /// Get the parent object on the specified level
    /// </summary>
    /// <param name="level">level</param>
    /// <returns>DirctoryView ParentNode</returns>
    public DirectoryView ParentOnLevel(int level)
    {
      // Walks up until the level matches: a node on level 3 asked for level 1 returns its
      // grandparent, and asking for its own level returns itself. A level greater than this
      // node's, or below 0, runs past the root and fails on a null parent.
      DirectoryView tmpParent = this;
      while (tmpParent.Level != level)
      {
        tmpParent = tmpParent.Parent;
      }
      return tmpParent;
    }

    public List<DirectoryView> Children
		{
			get
			{
        if (m_dirSyncChildren)
          return m_children;

        if (m_dirProvider != null)
        {
          // we will sync with the dirServices if we are a leave or can get children
          int recordCount = m_dirProvider.ExecuteSearch(m_searchFilter, m_nodeName, SearchScope.OneLevel, new string[] { "objectClass", "Name", "distinguishedName" });
          StringCollection objClasses;
          // Once a provider is set, a fresh list replaces any list passed to a constructor.
          m_children = new List<DirectoryView>();
          TreeNodeType nodeType;

          for (int i = 0; i < recordCount; i++)
          {
            // Upper-casing the class names makes the tests below case-insensitive.
            objClasses = Helper.Helper.StringCollectionToUpper(m_dirProvider.GetStringCollectionFromResponse("objectClass", i));
            string name = m_dirProvider.GetStringFromResponse("Name", i, 0);
            string dn = Helper.DirectoryHelper.CorrectLdapName(m_dirProvider.GetStringFromResponse("distinguishedName", i, 0));

            // Tests run in this order, so a record carrying both the COMPUTER and USER classes
            // becomes COMPUTER; classes matching none of the tests are treated as OU.
            if (objClasses.Contains("COMPUTER"))
              nodeType = TreeNodeType.COMPUTER;
            else if (objClasses.Contains("USER"))
              nodeType = TreeNodeType.USER;
            else if (objClasses.Contains("ORGANIZATIONALUNIT"))
              nodeType = TreeNodeType.OU;
            else if (objClasses.Contains("GROUP"))
              nodeType = TreeNodeType.GROUP;
            else if (objClasses.Contains("DOMAIN"))
              nodeType = TreeNodeType.DOMAIN;
            else
              nodeType = TreeNodeType.OU;

            // Each child gets this node's provider and filter, so its own children load lazily the
            // same way.
            DirectoryView child = new DirectoryView(dn, name, nodeType, this, m_dirProvider, m_searchFilter);
            m_children.Add(child);
          }
        }
        // Set even without a provider, so later reads keep returning whatever m_children holds,
        // possibly null.
        m_dirSyncChildren = true;
				return m_children;
			}
			set
			{
				// Assigning marks the list as loaded, so no search replaces it; the children's
				// Parent links and the cached leaf state are left unchanged.
				m_children = value;
        m_dirSyncChildren = true;
			}
		}

		public DirectoryView Parent
		{
			get
			{
				return m_parent;
			}
			// Does not recompute Level.
			set
			{
				m_parent = value;
			}
		}

		public int Level
		{
			get
			{
				return m_level;
			}
		}

		public TreeNodeType NodeType
		{
			get
			{
				return m_NodeType;
			}
			set
			{
				m_NodeType = value;
			}
		}

		public string NodeName
		{
			get
			{
				return m_nodeName;
			}
			set
			{
				m_nodeName = value;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		public DirProvider DirectoryProvider
		{
			get
			{
				return m_dirProvider;
			}
			// A new provider only takes effect for Children or IsLeafe if they have not been read
			// yet.
			set
			{
				m_dirProvider = value;
			}
		}

    public string SearchFilter
    {
      get
      {
        return m_searchFilter;
      }
      // Like the provider, a new filter is used only by searches not yet run.
      set
      {
        m_searchFilter = value;
      }
    }

    #endregion

    #region static functions

    /// <summary>
    /// Returns the value of the first path component after its three-character prefix:
    /// "OU=Sales,DC=corp" gives "Sales" and "CN=Admin" gives "Admin". Null, or anything shorter
    /// than three characters, comes back unchanged.
    /// </summary>
    public static string getNameFromPath(string path)
    {
      if (path == null || path.Length < 3)
        return path;

      if (path.IndexOf(",") > 0)
        return path.Substring(3, path.IndexOf(",") - 3);
      else
        return path.Substring(3);
    }
    #endregion
  }

	#endregion
}
