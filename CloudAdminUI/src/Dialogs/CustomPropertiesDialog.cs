/*
 * Hosts a properties dialog that edits the property sets of one tree item, several items at once,
 * a working profile, the default connection settings, or an ad-hoc quick connection. Every
 * constructor first sets its mode flags and any preloaded data, then calls InternalInit.
 * InternalInit builds the designer controls, restores the saved window placement, picks one mode
 * branch and loads the node role properties and data for that branch. Property data is kept as
 * PropertiesItemData entries holding XML per property id, next to a real or placeholder BaseItem
 * in m_BaseItem. A tree of property pages drives the detail panel through focus changes, the Up
 * key and a row filter over hidden nodes. Closing the form writes its placement back to the
 * profile and detaches the hosted detail controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using CommonHelper;
using CommonHelper.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Helper;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CommonUIHelper;
using DevExpress.XtraTreeList.Nodes;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminDataAccess;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Dialog to show Custom properties/Personal settings for a item
    /// </summary>
    public partial class CustomPropertiesDialog : XtraForm, IPropertiesDialogRoleAccessor, ICustomPropertiesDialogSave, ICustomPropertiesDialogSetTitle
    {
        #region Public properties

        /// <summary>
        /// Image collection assigned in InternalInit as the select image list of the page tree.
        /// </summary>
        private DevExpress.Utils.SvgImageCollection m_SvgImages = new DevExpress.Utils.SvgImageCollection();
        private Dictionary<Guid, Int32> m_ImageMapping = new Dictionary<Guid, Int32>();
        /// <summary>
        /// Write-only. The constructor that takes hideGeneralSection sets the same field before
        /// InternalInit runs.
        /// </summary>
        public bool HideGeneralSection { set { m_HideGeneralSection = value; } }
        /// <summary>
        /// Only the constructors set this, before InternalInit reads it. It is true for both the
        /// multi-edit and the working-profile constructors, but InternalInit tests m_ProfileMode
        /// first, so profile mode wins.
        /// </summary>
        private readonly bool m_MultiEdit;
        private readonly bool m_ProfileMode;
        private bool m_DestinationSetForNewItems = true;
        private bool m_CreateCredOutside;
        /// <summary>
        /// Setting true hides the Next and Previous buttons. Setting false leaves their visibility
        /// as it was.
        /// </summary>
        public bool CreateCredOutside
        {
            get
            {
                return m_CreateCredOutside;
            }
            set
            {
                m_CreateCredOutside = value;
                if(value)
                {
                    simpleButtonNext.Visible = false;
                    simpleButtonPrevious.Visible = false;
                }
            }
        }
        private string m_CurrentInheritedData = string.Empty;
        private MultiEditItems m_MultiEditItemsDialog = null;

        private INodeType m_MultiEditNodeType;
        /// <summary>
        /// Only the working-profile constructor assigns this. It must do so before InternalInit,
        /// whose profile branch reads its Id, Name and Description.
        /// </summary>
        private readonly WorkingProfileSettings m_WorkingProfileDetails;
        /// <summary>
        /// The item being edited. In multi-edit it is a placeholder with Guid.Empty as id and the
        /// first item's node type. In quick connect it carries GlobalIds.ID_FOR_QUICKCONNECT.
        /// </summary>
        private IBaseItem m_BaseItem;
        private IBaseItem m_BaseItemBackup;
        private IBaseItem m_ParentBaseItem;
        private IBaseItem m_MultiFirstItem;
        /// <summary>
        /// Dereferences m_BaseItem, so it may only be read once an item is loaded. In create mode
        /// it returns the Guid.NewGuid assigned in InternalInit.
        /// </summary>
        public Guid LastCreatedGuid { get { return m_BaseItem.ItemId; } }
        List<INodeRoleProperties> m_NodeRoleProperties = new List<INodeRoleProperties>();
        /// <summary>
        /// Entries for the current item keyed by property id, each holding serialized XML. The
        /// constructors and InternalInit add entries here before any page is shown.
        /// </summary>
        List<PropertiesItemData> m_PropertiesData = new List<PropertiesItemData>();
        List<PropertiesItemData> m_PropertiesDataBackup = new List<PropertiesItemData>();
        List<PropertiesItemUsage> m_PropertiesUsage = new List<PropertiesItemUsage>();
        List<PropertiesItemUsage> m_PropertiesUsageBackup = new List<PropertiesItemUsage>();
        TreeListNode m_AssignedNode;
        INodeType m_NodeType;
        public string m_QuickConnectConnection = string.Empty;
        public ConnectionPlace m_QuickConnectConnPlace = ConnectionPlace.Local;
        bool m_CreateItem = false;
        bool m_IgnoreDestinationDefault = false;
        private INodeRoleProperties m_LastSelectedPropertyControl = null;
        private bool m_NodeChangedByCode = false;
        bool m_SecurityReadOnly = false;
        bool m_SecurityReadOnlyPersonal = false;
        private bool m_QuickConnectMode = false;
        private bool m_DefaultSettingsMode = false;

        private bool m_DoNotSaveUsage;

        public ConnectionProtocols m_QuickConnectProtocol;
        /// <summary>
        /// InternalInit fills this lazily from the global default connection item and replaces a
        /// null result with an empty list, so later code can read it without a null check.
        /// </summary>
        private List<PropertiesItemData> m_DefaultPropertiesData = null;
        #region Multi edit
        /// <summary>
        /// Apart from m_MultiEditTags and m_MultiEditAffectedItemsIds, the fields below are created
        /// only by the constructor taking a list of ids, and they stay null in every other mode.
        /// </summary>
        List<Guid> m_MultiEditRemoveDefaultProps = null;
        List<Guid> m_MultiEditRemovePersonalProps = null;
        Dictionary<Guid, PropertiesUsageTypes> m_MultiEditUsageTypes = null;
        Dictionary<Guid, PropertiesUsageTypes> m_MultiEditUseForAllTypes = null;
        List<Guid> m_MultiEditUseForAll;
        List<Guid> m_MultiEditSetUsage;
        /// <summary>
        /// Ids chosen for the edit. The first one decides the node type and the page set for the
        /// whole multi-edit.
        /// </summary>
        List<Guid> m_MultiEditStartItemIds;
        List<Guid> m_MultiEditAffectedItemsIds;
        List<IPropertiesItemMultiEdit> m_MultiEditTags;
        #endregion
        private bool m_ExtendedPasswordCharCheck;
        private List<string> m_ExtendedPasswordCharFields = new List<string>();
        private IXtraTreeBaseControl m_TreeListBase;
        private TreeListNode m_SecurityNode;
        /// <summary>
        /// Both heights are recorded right after InitializeComponent, so they hold the designer
        /// sizes before any mode hides or resizes these controls.
        /// </summary>
        private int usagePanelHeight;
        private int useForAllHeight;
        private bool m_HideGeneralSection;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelMultiEditInfos;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPrevious;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNext;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private TreeListWithoutSpace treeList1;
        private System.Windows.Forms.Panel panelDetailControl;
        private DevExpress.XtraEditors.PanelControl panelExHeader;
        private System.Windows.Forms.Panel panelMultiEditItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.LabelControl labelControlHeader;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControlAffectedItems;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonDefault;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonPersonal;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInherit;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMultiEditUsage;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditSetUsage;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditRemoveDefaultProps;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditRemovePersonalProps;
        private DevExpress.Utils.Layout.TablePanel tablePanelUsage;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditInfos;
        private DevExpress.XtraBars.PopupMenu popupMenuPersonal;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRemovePersonalValues;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRemoveDefaultValues;
        private DevExpress.XtraBars.PopupMenu popupMenuDefault;
        private DevExpress.XtraEditors.CheckEdit checkEditUseForAll;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditUseForAll;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUsageForAll;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMultiEditUsageForAll;

        /// <summary>
        /// Builds a Connection-typed BaseItem from the profile and preloads data keyed by the
        /// profile id. The readonly mode flags and m_WorkingProfileDetails are set before
        /// InternalInit because its profile branch depends on them.
        /// </summary>
        public CustomPropertiesDialog(WorkingProfileSettings profile)
        {
            m_MultiEdit = true;
            m_ProfileMode = true;
            var baseItem = new BaseItem
            {
                ItemId = profile.Id,
                NodeTypeId = BaseIds.NodeTypeIds.Connection,
                ImageId = BaseIds.ImageIds.Connection,
                Text = profile.Name,
                Description = profile.Description
            };
            // m_MultiEditTags is created here as well, so profile mode also carries per-property
            // tag lists.
            m_MultiEditTags = new List<IPropertiesItemMultiEdit>();
            foreach(var detail in profile.Details)
            {
                var multiEditTag = new PropertiesItemMultiEdit
                {
                    PropertiesId = detail.NodeRolePropertyId,
                    MultiEditTags = new List<string>()
                };
                foreach(var tag in detail.PropertyTags)
                {
                    if(!multiEditTag.MultiEditTags.Contains(tag))
                    {
                        multiEditTag.MultiEditTags.Add(tag);
                    }
                }
            }

            // This pass records each detail's tags in m_MultiEditTags and adds its XML as a data
            // entry. A profile with two details yields three entries, with the serialized
            // BaseProperties entry added last.
            m_PropertiesData.Clear();
            foreach(var item in profile.Details)
            {
                IPropertiesItemMultiEdit multiEditTag = new PropertiesItemMultiEdit
                {
                    PropertiesId = item.NodeRolePropertyId,
                    MultiEditTags = new List<string>()
                };
                foreach(var tag in item.PropertyTags)
                {
                    multiEditTag.MultiEditTags.Add(tag);
                }
                m_MultiEditTags.Add(multiEditTag);
                var propertiesData = new PropertiesItemData
                {
                    ItemId = profile.Id,
                    PropertiesId = item.NodeRolePropertyId,
                    XmlData = item.PropertiesXml
                };
                m_PropertiesData.Add(propertiesData);
            }
            var basePropertiesData = new PropertiesItemData
            {
                ItemId = profile.Id,
                PropertiesId = BaseIds.NodeRolePropertyIds.BaseProperties,
                XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BaseItem), baseItem)
            };
            m_PropertiesData.Add(basePropertiesData);
            m_WorkingProfileDetails = profile;
            InternalInit(baseItem, null);
        }
        public CustomPropertiesDialog(IBaseItem baseItem, IXtraTreeBaseControl treeBase , bool hideGeneralSection)
        {
            m_MultiEdit = false;
            m_HideGeneralSection = hideGeneralSection;
            InternalInit(baseItem, treeBase);
        }
        public CustomPropertiesDialog(IBaseItem baseItem, IXtraTreeBaseControl treeBase)
        {
            m_MultiEdit = false;
            InternalInit(baseItem, treeBase);
        }
        /// <summary>
        /// Creates the collections for the multi-edit choices before InternalInit. It then calls
        /// the selection and checkbox handlers with null arguments so the first page and the usage
        /// controls match the initial state.
        /// </summary>
        public CustomPropertiesDialog(List<Guid> multiEditIds, IXtraTreeBaseControl treeBase)
        {
            m_MultiEdit = true;
            m_MultiEditRemoveDefaultProps = new List<Guid>();
            m_MultiEditRemovePersonalProps = new List<Guid>();
            m_MultiEditUsageTypes = new Dictionary<Guid, PropertiesUsageTypes>();
            m_MultiEditUseForAllTypes = new Dictionary<Guid, PropertiesUsageTypes>();
            m_MultiEditSetUsage = new List<Guid>();
            m_MultiEditUseForAll = new List<Guid>();
            m_MultiEditStartItemIds = multiEditIds;
            m_MultiEditTags = new List<IPropertiesItemMultiEdit>();
            InternalInit(null, treeBase);
            TreeList1_SelectionChanged(null, null);
            checkEditMultiEditSetUsage_CheckedChanged(null, null);
            checkEditMultiEditUseForAll_CheckedChanged(null, null);
        }
        /// <summary>
        /// Loads the item stored under defaultPropertiesId. When none exists, it builds a
        /// Connection item with that id and sets m_CreateItem so the item is created.
        /// </summary>
        public CustomPropertiesDialog(Guid defaultPropertiesId)
        {
            m_MultiEdit = false;
            m_DefaultSettingsMode = true;
            IBaseItem defBaseItem = DataAccessor.BaseItemGet(defaultPropertiesId);
            if(defBaseItem == null)
            {
                m_CreateItem = true;
                defBaseItem = new BaseItem();
                ((BaseItem)defBaseItem).ItemId = defaultPropertiesId;
                ((BaseItem)defBaseItem).NodeTypeId = BaseIds.NodeTypeIds.Connection;
                defBaseItem.ImageId = BaseIds.ImageIds.Connection;
            }
            InternalInit(defBaseItem, null);
        }

        #endregion

        /// <summary>
        /// Shared setup for every constructor, so the mode fields must already be set. The branch
        /// chain tests m_ProfileMode, then m_MultiEdit, then the default connection id, then a null
        /// item, then falls through to a normal item. The first match decides the title, which
        /// buttons show, and how m_NodeRoleProperties and m_PropertiesData are filled.
        /// </summary>
        private void InternalInit(IBaseItem baseItem, IXtraTreeBaseControl treeBase)
        {
            InitializeComponent();

            usagePanelHeight = tablePanelUsage.Height;
            useForAllHeight = checkEditUseForAll.Height;

            treeList1.SelectImageList = m_SvgImages;

            // Nodes are hidden through this filter, which consults m_HiddenTreeListNodes.
            treeList1.CustomRowFilter += TreeList1_CustomRowFilter;

            tablePanel1.Visible = m_MultiEdit;

            // The wait cursor covers the data loading below and is reset at the end of the method.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            if(m_DefaultPropertiesData == null)
            {
                m_DefaultPropertiesData = DataAccessor.GlobalDefaultConnectionBaseItem.PropertiesData;
            }
            if(m_DefaultPropertiesData == null)
            {
                m_DefaultPropertiesData = new List<PropertiesItemData>();
            }
            // The personal-values button and its multi-edit checkbox are hidden when the
            // environment type is Database.
            dropDownButtonPersonal.Visible = EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.Database;
            checkEditMultiEditRemovePersonalProps.Visible = EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.Database;
            barButtonItemRemoveDefaultValues.ItemClick += BarButtonItemRemoveDefaultValues_ItemClick;
            barButtonItemRemovePersonalValues.ItemClick += BarButtonItemRemovePersonalValues_ItemClick;
            LocalizeControls();

            m_TreeListBase = treeBase;

            // Restores the placement saved in the profile, then checks it against the current
            // screens and centers the form if it is not on a valid one. FormClosing writes it
            // back.
            if(ProfileAccessor.Profile.PropertiesWindow != null)
            {
                WindowsFormPropertiesHelper.LoadWindowProperties(this, ProfileAccessor.Profile.PropertiesWindow);
                WindowsFormPropertiesHelper.CheckForValidScreenOrCenter(this, ProfileAccessor.Profile.PropertiesWindow);
            }

            // Profile mode always edits a Connection-type item built from the stored profile, with
            // the multi-edit and usage panels hidden. A null property list from the accessor is
            // replaced by an empty one.
            if(m_ProfileMode)
            {
                simpleButtonNext.Visible = false;
                simpleButtonPrevious.Visible = false;
                this.Text = Properties.Resources.WorkingProfile_Title;
                m_NodeRoleProperties.Clear();
                m_NodeRoleProperties = NodeRolePropertiesAccessor.GetNodeTypeProperties(BaseIds.NodeTypeIds.Connection);
                if(m_NodeRoleProperties == null)
                {
                    m_NodeRoleProperties = new List<INodeRoleProperties>();
                }
                tablePanel1.Visible = false;
                tablePanelUsage.Visible = false;
                m_BaseItem = new BaseItem();
                ((BaseItem)m_BaseItem).ItemId = m_WorkingProfileDetails.Id;
                ((BaseItem)m_BaseItem).NodeTypeId = BaseIds.NodeTypeIds.Connection;
                m_BaseItem.ImageId = BaseIds.ImageIds.Connection;
                m_BaseItem.Private = false;
                m_BaseItem.Text = m_WorkingProfileDetails.Name;
                m_BaseItem.Description = m_WorkingProfileDetails.Description;
                LoadNodeRoleProperties();
                LoadAssignedRoles(GetAllRoles());
            }
            else if(m_MultiEdit)
            {
                checkEditMultiEditInfos.Visible = true;
                labelMultiEditInfos.Visible = true;
                panelMultiEditItems.Visible = true;

                hyperlinkLabelControlAffectedItems.ImageOptions.SvgImage = CloudAdminResources.SvgImages.MultiEdit;

                simpleButtonNext.Visible = false;
                simpleButtonPrevious.Visible = false;

                // Requires a non-empty id list and a tree base. If the first id is a key in
                // m_LinkedItems, it is replaced by the item id it maps to, and that item's node
                // type sets the page set.
                Guid firstId = m_MultiEditStartItemIds[0];
                if(m_TreeListBase.TreeListBuilder.m_LinkedItems.ContainsKey(firstId))
                {
                    firstId = m_TreeListBase.TreeListBuilder.m_LinkedItems[firstId];
                } 

                m_MultiFirstItem = DataAccessor.BaseItemGet(firstId);
                INodeType nodeType = NodeTypesAccessor.GetNodeType(m_MultiFirstItem.NodeTypeId);
                m_MultiEditNodeType = nodeType;
                this.Text = Properties.Resources.MultiEdit_Title + " - " + nodeType.Text;
                m_NodeRoleProperties.Clear();
                m_NodeRoleProperties = NodeRolePropertiesAccessor.GetNodeTypeProperties(m_MultiFirstItem.NodeTypeId);
                if(m_NodeRoleProperties == null)
                {
                    m_NodeRoleProperties = new List<INodeRoleProperties>();
                }


                // Placeholder item with Guid.Empty as id. Its serialized form becomes the
                // BaseProperties entry in m_PropertiesData.
                m_BaseItem = new BaseItem();
                ((BaseItem)m_BaseItem).ItemId = Guid.Empty;
                ((BaseItem)m_BaseItem).NodeTypeId = m_MultiFirstItem.NodeTypeId;
                m_BaseItem.ImageId = nodeType.ImageId;
                m_BaseItem.Private = false;

                PropertiesItemData propertiesData = new PropertiesItemData
                {
                    ItemId = m_BaseItem.ItemId,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BaseItem), m_BaseItem),
                    PropertiesId = BaseIds.NodeRolePropertyIds.BaseProperties
                };

                m_PropertiesData.Add(propertiesData);
                LoadNodeRoleProperties();
                LoadAssignedRoles(GetAllRoles());

                // Each start id is expanded through the tree builder into
                // m_MultiEditAffectedItemsIds, which is passed by ref with a starting depth of 0.
                foreach(var id in m_MultiEditStartItemIds)
                {
                    MultiEditItems.AddChildIdsForMultiEdit(ref m_MultiEditAffectedItemsIds, id, 0, m_TreeListBase.TreeListBuilder);
                }
            }
            else if(baseItem != null && baseItem.ItemId == GlobalIds.ID_DEFAULT_CONNECTION)
            {
                simpleButtonNext.Visible = false;
                simpleButtonPrevious.Visible = false;
                tablePanelUsage.Visible = false;
                LoadData(baseItem);
                this.Text = Properties.Resources.DefaultConnection_Title;
            }
            else if(baseItem == null)
            {
                m_QuickConnectMode = true;
                this.Text = Properties.Resources.QuickConnectDialog_Title;
                simpleButtonOK.Text = CloudAdminResources.Resources.QuickConnectDialog_ButtonConnect;
                simpleButtonNext.Visible = false;
                simpleButtonPrevious.Visible = false;
                tablePanelUsage.Visible = false;
                m_NodeRoleProperties.Clear();
                m_NodeRoleProperties = NodeRolePropertiesAccessor.GetNodeTypeProperties(BaseIds.NodeTypeIds.Connection);
                if(m_NodeRoleProperties == null)
                {
                    m_NodeRoleProperties = new List<INodeRoleProperties>();
                }
                m_BaseItem = new BaseItem();
                ((BaseItem)m_BaseItem).ItemId = CloudAdminDataAccess.GlobalIds.ID_FOR_QUICKCONNECT;
                ((BaseItem)m_BaseItem).NodeTypeId = BaseIds.NodeTypeIds.Connection;
                m_BaseItem.ImageId = BaseIds.ImageIds.Connection;
                LoadData(m_BaseItem);
            }
            else
            {
                // An empty id marks a new item. It gets a fresh Guid through a cast that requires
                // the concrete BaseItem type, and a new connection takes the default connection's
                // image when that item exists.
                if(baseItem.ItemId == Guid.Empty)
                {
                    m_CreateItem = true;
                    ((BaseItem)baseItem).ItemId = Guid.NewGuid();
                    if(baseItem.NodeTypeId == BaseIds.NodeTypeIds.Connection)
                    {
                        IBaseItem defaultConnItem = DataAccessor.BaseItemGet(GlobalIds.ID_DEFAULT_CONNECTION);
                        if(defaultConnItem != null)
                        {
                            baseItem.ImageId = defaultConnItem.ImageId;
                        }
                    }
                    simpleButtonNext.Enabled = false;
                    simpleButtonPrevious.Enabled = false;
                }
                
                m_ParentBaseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);

                LoadData(baseItem);

                // For a new connection, a protocol set in the parent folder's FolderConnection
                // properties becomes the protocol of a fresh ConnectionProperties entry. Any
                // exception in this step is swallowed, so creation goes on without the folder
                // protocol.
                if(m_CreateItem == true && baseItem.NodeTypeId == BaseIds.NodeTypeIds.Connection)
                {
                    try
                    {
                        //Will throw exception when FolderProperties are unknown
                        ActiveDataForItemProperties dataFolderProps = DataAccessor.GetActiveDataForItemProperties(baseItem.ParentItemId, BaseIds.NodeRolePropertyIds.FolderConnection);
                        string folderPropXmlData = string.Empty;
                        if(dataFolderProps != null)
                        {
                            folderPropXmlData = dataFolderProps.XmlData;
                        }

                        FolderConnectionProperties folderProps = (FolderConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(FolderConnectionProperties), folderPropXmlData);
                        if(folderProps != null && folderProps.Protocol != ConnectionProtocols.Default)
                        {
                            // The entry is looked up in the item's own properties. A new entry
                            // for this item is made only when it holds none, and its XmlData is
                            // then reset to a fresh ConnectionProperties before the protocol is
                            // set.
                            PropertiesItemData dataProps = m_PropertiesData.Find(cp => cp.PropertiesId == BaseIds.NodeRolePropertyIds.ConnectionProperties);
                            // existsFromDefault is true when no entry was found. A found entry is
                            // removed and appended again, so in both cases the entry ends up last
                            // in the list.
                            bool existsFromDefault = false;
                            if(dataProps == null)
                            {
                                existsFromDefault = true;
                                dataProps = new PropertiesItemData();
                                dataProps.ItemId = baseItem.ItemId;
                                dataProps.PropertiesId = BaseIds.NodeRolePropertyIds.ConnectionProperties;
                            }
                            dataProps.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), new ConnectionProperties());
                            if(dataProps != null)
                            {
                                ConnectionProperties connectionProperties = (ConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionProperties), dataProps.XmlData);
                                // The protocol is carried over through its integer value. A folder
                                // with a non-default protocol gives the new connection that same
                                // protocol, while every other ConnectionProperties field keeps the
                                // value of a new instance.
                                int valueProtocol = (int)folderProps.Protocol;
                                connectionProperties.Protocol = (ConnectionProtocols)valueProtocol;
                                dataProps.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), connectionProperties);
                                if(!existsFromDefault)
                                {
                                    m_PropertiesData.Remove(dataProps);
                                }
                                m_PropertiesData.Add(dataProps);
                            }
                        }
                    }
                    catch(Exception)
                    { }
                   
                    //Create data on first depending NodeRole
                    INodeRoleProperties nodeRoleSecurity = m_NodeRoleProperties.Find(cp => cp.CreateDataOnParentNodeRoleId != Guid.Empty);
                    // Only the first node role property with a CreateDataOnParentNodeRoleId is
                    // used. The walk starts at the new item and climbs through its parents. At the
                    // first item whose active roles contain that id, a default entry serialized
                    // from PropertyDataObject is added and the walk stops. For item, folder A and
                    // root with the role on A, the item is checked, then A, and the entry is
                    // added. The walk also ends at an empty parent id or a parent that cannot be
                    // loaded.
                    if(nodeRoleSecurity != null)
                    {
                        IBaseItem currentItem = baseItem;
                        while(currentItem != null)
                        {
                            if(DataAccessor.BaseItemRolesGetActive(currentItem.ItemId).Contains(nodeRoleSecurity.CreateDataOnParentNodeRoleId))
                            {
                                PropertiesItemData dataSecurity = new PropertiesItemData();
                                dataSecurity.PropertiesId = nodeRoleSecurity.RolePropertiesId;
                                dataSecurity.ItemId = baseItem.ItemId;
                                dataSecurity.XmlData = SerializerFunctions.GetXmlStringForObject(nodeRoleSecurity.PropertyDataType, nodeRoleSecurity.PropertyDataObject);
                                m_PropertiesData.Add(dataSecurity);
                                break;
                            }
                            if(currentItem.ParentItemId.Equals(Guid.Empty))
                            {
                                break;
                            }
                            currentItem = DataAccessor.BaseItemGet(currentItem.ParentItemId);
                        }
                    }
                }
            }
            // Without a tree to step through, Next and Previous stay disabled whatever the mode.
            if(m_TreeListBase == null || m_TreeListBase.TreeList == null)
            {
                simpleButtonNext.Enabled = false; 
                simpleButtonPrevious.Enabled = false;
            }

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(CustomPropertiesDialog_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(CustomPropertiesDialog_HelpRequested);
            treeList1.BeforeFocusNode += TreeList1_BeforeFocusNode;
            treeList1.FocusedNodeChanged += TreeList1_FocusedNodeChanged;
                        
            treeList1.KeyDown += TreeList1_KeyDown;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(CustomPropertiesDialog_FormClosing);

            // Focuses the first child of the first top-level node, which needs that node to have
            // at least one child. Since the handlers are already attached, this raises
            // FocusedNodeChanged and loads that page.
            if(treeList1.Nodes.Count > 0)
            {
                treeList1.FocusedNode = treeList1.Nodes[0].Nodes[0];
            }
            // The first control in the detail panel then receives input focus.
            if(panelDetailControl.Controls.Count > 0 && panelDetailControl.Controls[0] != null)
            {
                panelDetailControl.Controls[0].Select();
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Nodes listed here are hidden by TreeList1_CustomRowFilter.
        /// </summary>
        private List<TreeListNode> m_HiddenTreeListNodes = new List<TreeListNode>();

        /// <summary>
        /// Up skips over a group header with children to the node before it. From the first child
        /// of section B, focus moves to the last visible row of section A instead of B's header.
        /// Marking the event handled stops the tree's own move, and when no node precedes the
        /// header the default behaviour remains.
        /// </summary>
        private void TreeList1_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Up)
            {
                var node = treeList1.FocusedNode.PrevVisibleNode;
                if(node != null && node.Nodes.Count > 0 && node.PrevVisibleNode != null)
                {
                    treeList1.FocusedNode = node.PrevVisibleNode;
                    e.Handled = true;
                }
            }
        }

        private void TreeList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Handled is set so the tree's own filter does not override the result for listed nodes.
        /// Nodes not in the list keep their default visibility.
        /// </summary>
        private void TreeList1_CustomRowFilter(object sender, CustomRowFilterEventArgs e)
        {
            if(m_HiddenTreeListNodes.Contains(e.Node))
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Focus changes are routed to the selection handler, which the multi-edit constructor also
        /// calls directly.
        /// </summary>
        private void TreeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeList1_SelectionChanged(null, null);
        }

        /// <summary>
        /// Saves the window placement that InternalInit restores next time. Clearing the panel
        /// detaches the property controls it hosts, so disposing the form does not dispose them
        /// with it.
        /// </summary>
        private void CustomPropertiesDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            ProfileAccessor.Profile.PropertiesWindow = WindowsFormPropertiesHelper.SaveWindowProperties(this);
            if(panelDetailControl.Controls != null)
            {
                panelDetailControl.Controls.Clear();
            }
        }

        /// <summary>
        /// F1 help is forwarded to the title-bar help handler with null arguments, so both open the
        /// same help.
        /// </summary>
        private void CustomPropertiesDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            CustomPropertiesDialog_HelpButtonClicked(null, null);
        }
    }
}
