/*
 * Holds the settings of one node-role properties page: the node types it applies to, the assembly
 * and type name of its editor control, a data object, and flags and parent role ids that govern
 * where the page appears and when its data is created. Nearly every member is a plain get/set over
 * a private field. The NodeTypeIdList setter keeps NodeTypeId in step with the list's first entry.
 * PropertyControl builds the editor control by reflection on its first read, so
 * PropertyControlAssemblyName and PropertyControlFullname should be set before the control is
 * requested.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// Describes a properties page for a node role: types it applies to, control assembly and
    /// display rules.
    /// </summary>
    public class NodeRoleProperties : INodeRoleProperties
    {
        private Guid m_RolePropertiesId = Guid.Empty;
        private Guid m_NodeTypeId = Guid.Empty;
        /// <summary>
        /// Has no initializer, so NodeTypeIdList returns null until a list is assigned.
        /// </summary>
        private List<Guid> m_NodeTypeIdList;
        private Guid m_NodeRoleId = Guid.Empty;
        /// <summary>
        /// Starts null, unlike the other string fields, which start as string.Empty.
        /// </summary>
        private string m_Text;
        private string m_PropertyControlFullname = string.Empty;
        private string m_PropertyControlAssemblyName = string.Empty;
        /// <summary>
        /// Untyped payload for the page; PropertyDataType reads its runtime type, and nothing in
        /// this class checks it against the control.
        /// </summary>
        private object m_PropertyDataObject = null;
        /// <summary>
        /// Cache for PropertyControl; it is set only after a loaded instance passes the
        /// IPropertiesControl check, and this class never clears it.
        /// </summary>
        private IPropertiesControl m_PropertyControl = null;
        private PropertiesAllowedUsageTypes m_AllowedUsageType = PropertiesAllowedUsageTypes.DefaultInherit;
        private bool m_ShowAlways = false;
        private int m_HelpTopicId = 0;
        /// <summary>
        /// Default 7, PropertiesAllowedEnvironmentTypes.All: shown in every kind of environment.
        /// </summary>
        private  int m_AllowedEnvironmentTypes = (int)PropertiesAllowedEnvironmentTypes.All;
        /// <summary>
        /// These flags default to false; this class only stores and returns them and applies none
        /// of them itself.
        /// </summary>
        private bool m_NotSelectable = false;
        private bool m_NotForRootNode = false;
        private bool m_OnlyUseForAll = false;
        private bool m_AllowConnectionPropertiesOverride = false;
        private bool m_CreateAlwaysProperties = false;
        /// <summary>
        /// The three parent role ids default to Guid.Empty and, like the flags above, are only
        /// stored and returned here.
        /// </summary>
        private Guid m_DoNotShowOnParentNodeRoleId = Guid.Empty;
        private Guid m_ShowOnParentNodeRoleId = Guid.Empty;
        private Guid m_CreateDataOnParentNodeRoleId = Guid.Empty;

        #region INodeRoleProperties members

        public Guid RolePropertiesId
        {
            get { return this.m_RolePropertiesId; }
            set { this.m_RolePropertiesId = value; }
        }

        public Guid NodeTypeId
        {
            get { return this.m_NodeTypeId; }
            set { this.m_NodeTypeId = value; }
        }

        /// <summary>
        /// The setter makes the first list entry the NodeTypeId; an empty list leaves NodeTypeId
        /// unchanged and null throws.
        /// </summary>
        public List<Guid> NodeTypeIdList
        {
            get { return this.m_NodeTypeIdList; }
            set 
            { 
                this.m_NodeTypeIdList = value;
                if (value.Count > 0)
                {
                    // Only this setter syncs the two: assigning NodeTypeId later leaves the list
                    // as it is, so a list {A, B} gives NodeTypeId A, and setting NodeTypeId to C
                    // afterwards still leaves the list {A, B}.
                    this.m_NodeTypeId = value[0];
                }
            }
        }

        public object PropertyDataObject
        {
            get { return this.m_PropertyDataObject; }
            set { this.m_PropertyDataObject = value; }
        }

        /// <summary>
        /// Runtime type of the data object, or null when none is set.
        /// </summary>
        public Type PropertyDataType 
        { 
            get 
            {
                if (this.m_PropertyDataObject == null)
                {
                    return null;
                }
                // GetType gives the runtime type, so a derived object reports its own class rather
                // than the declared type it was stored as.
                return this.m_PropertyDataObject.GetType();
            }
        }

        public Guid NodeRoleId
        {
            get { return this.m_NodeRoleId; }
            set { this.m_NodeRoleId = value; }
        }
                
        public string Text
        {
            get { return this.m_Text; }
            set { this.m_Text = value; }
        }

        public string PropertyControlFullname
        {
            get { return this.m_PropertyControlFullname; }
            set { this.m_PropertyControlFullname = value; }
        }

        public string PropertyControlAssemblyName
        {
            get { return this.m_PropertyControlAssemblyName; }
            set { this.m_PropertyControlAssemblyName = value; }
        }

        public bool NotSelectable
        {
            get { return this.m_NotSelectable; }
            set { this.m_NotSelectable = value; }
        }

        public bool CreateAlwaysProperties
        {
            get { return this.m_CreateAlwaysProperties; }
            set { this.m_CreateAlwaysProperties = value; }
        }

        /// <summary>
        /// Lazily loads the control from an assembly in the application startup folder and caches
        /// it.
        /// </summary>
        public IPropertiesControl PropertyControl 
        {
            get 
            {
                // No control type name means no control, without touching the assembly.
                if (string.IsNullOrEmpty(this.m_PropertyControlFullname))
                {
                    return null;
                }
                // Only an empty cache triggers a load; after a successful load, changing either
                // name to another non-empty value still returns the first control.
                if (this.m_PropertyControl == null)
                {
                    Assembly assy = null;
                    // Path.Combine returns the assembly name unchanged when it is already a rooted
                    // path, so an absolute name bypasses the startup folder.
                    try
                    {
                        // Assembly name is combined with the startup path; load errors show a
                        // message box and return null.
                        assy = Assembly.LoadFrom(Path.Combine(Application.StartupPath,this.m_PropertyControlAssemblyName));
                    }
                    catch (Exception ex) 
                    {
                        // Nothing is cached on failure, so every later read retries the load and
                        // shows this message again.
                        System.Windows.Forms.MessageBox.Show("Error loading dll: " + this.m_PropertyControlAssemblyName + "\r\n" + ex.Message);
                        return null;
                    }
                    Object objectInstance = null;
                    try
                    {
                        // CreateInstance returns null if the type is not found; that null fails
                        // the check below.
                        objectInstance = assy.CreateInstance(this.m_PropertyControlFullname);
                    }
                    catch (Exception ex)
                    {
                        // assy is non-null here because LoadFrom either returns an assembly or
                        // throws into the handler above; an exception thrown by the control's
                        // constructor arrives wrapped in a TargetInvocationException, so
                        // ex.Message is the wrapper's text.
                        System.Windows.Forms.MessageBox.Show("Error loading property control: " + this.m_PropertyControlFullname + "\r\n" + ex.Message);
                        return null;
                    }
                    // An instance that does not implement IPropertiesControl is not cached, so
                    // each read retries the load.
                    if ((typeof(IPropertiesControl).IsInstanceOfType(objectInstance)))
                    {
                        // IsInstanceOfType returns false for null, so this cast runs only on a
                        // real instance and cannot throw.
                        this.m_PropertyControl = (IPropertiesControl)objectInstance;
                    }
                }
                // Null when the created object did not implement IPropertiesControl; otherwise the
                // control cached by this or an earlier read.
                return this.m_PropertyControl;
            }
        }

        public PropertiesAllowedUsageTypes AllowedUsageType
        {
            get { return this.m_AllowedUsageType; }
            set { this.m_AllowedUsageType = value; }
        }

        public bool ShowAlways
        {
            get { return this.m_ShowAlways; }
            set { this.m_ShowAlways = value; }
        }

        public int HelpTopicId
        {
            get { return this.m_HelpTopicId; }
            set { this.m_HelpTopicId = value; }
        }

        /// <summary>
        /// Stored as a plain int with no range check, so any value the setter receives is kept as
        /// it is.
        /// </summary>
        public int AllowedEnvironmentTypes
        {
            get { return this.m_AllowedEnvironmentTypes; }
            set { this.m_AllowedEnvironmentTypes = value; }
        }

        public Guid ShowOnParentNodeRoleId
        {
            get { return this.m_ShowOnParentNodeRoleId; }
            set { this.m_ShowOnParentNodeRoleId = value; }
        }

        public Guid CreateDataOnParentNodeRoleId
        {
            get { return this.m_CreateDataOnParentNodeRoleId; }
            set { this.m_CreateDataOnParentNodeRoleId = value; }
        }

        public Guid DoNotShowOnParentNodeRoleId
        {
            get { return this.m_DoNotShowOnParentNodeRoleId; }
            set { this.m_DoNotShowOnParentNodeRoleId = value; }
        }

        /// <summary>
        /// Backed by m_NotForRootNode.
        /// </summary>
        public bool DoNotShowOnRootNode
        {
            get { return this.m_NotForRootNode; }
            set { this.m_NotForRootNode = value; }
        }

        public bool OnlyUseForAll
        {
            get { return this.m_OnlyUseForAll; }
            set { this.m_OnlyUseForAll = value; }
        }

        public bool AllowConnectionPropertiesOverride
        {
            get { return this.m_AllowConnectionPropertiesOverride; }
            set { this.m_AllowConnectionPropertiesOverride = value; }
        }

        /// <summary>
        /// Auto-property with a private setter.
        /// </summary>
        public object XtraMessageBox
        {
            get;
            private set;
        }
        #endregion

    }
}
