// Stands in for DevExpress.XtraTreeList.TreeList (DevExpress WinForms): a tree of nodes with column values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// A tree of TreeListNode objects, each holding one value per column. The nodes that pass the find filter are
    /// shown in a TreeView (node text: the TreeViewColumn, else the visible columns), with check boxes, images,
    /// focus and multi-selection, a find panel above it, an in-place cell editor and node drag and drop.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        private readonly TreeView m_View;
        private readonly FindControl m_FindBox;
        private readonly TreeListNodes m_Nodes;
        private int m_UpdateCount;
        private bool m_NeedsRebuild;
        private int m_Syncing;
        private int m_Rebuilding;
        private int m_LastNodeId = -1;
        private TreeListNode m_FocusedNode;
        private TreeListColumn m_FocusedColumn;
        private TreeListColumn m_TreeViewColumn;
        private TreeListViewStyle m_ViewStyle = TreeListViewStyle.TreeList;
        private string m_FindFilterText = string.Empty;
        private string m_ActiveFilterString = string.Empty;
        private bool m_FindPanelShown;
        private HashSet<TreeListNode> m_FilterShown;
        private CheckState m_PendingCheckState;
        private BaseEdit m_ActiveEditor;
        private TreeListColumn m_EditColumn;
        private IList<TreeListNode> m_DragNodes;
        private TreeListNode m_FocusedAtMouseDown;
        private object m_SelectImageList;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event EventHandler SelectionChanged;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CellValueChangedEventHandler CellValueChanged;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomRowFilterEventHandler CustomRowFilter;
        public event ParseFindPanelTextEventHandler ParseFindPanelText;
        public event EventHandler ColumnFilterChanged;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event AfterDropNodeEventHandler AfterDropNode;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public TreeList()
        {
            m_View = new TreeView { Dock = DockStyle.Fill, HideSelection = false, AllowDrop = true, BorderStyle = BorderStyle.None };
            m_FindBox = new FindControl { Dock = DockStyle.Top, Visible = false };
            Controls.Add(m_View);
            Controls.Add(m_FindBox);
            m_Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            OptionsView = new TreeListOptionsView(this);
            ViewInfo = CreateViewInfo();

            m_View.BeforeSelect += View_BeforeSelect;
            m_View.AfterSelect += View_AfterSelect;
            m_View.BeforeCheck += View_BeforeCheck;
            m_View.AfterCheck += View_AfterCheck;
            m_View.AfterExpand += (sender, e) => View_ExpandChanged(e.Node, true);
            m_View.AfterCollapse += (sender, e) => View_ExpandChanged(e.Node, false);
            m_View.NodeMouseClick += View_NodeMouseClick;
            m_View.ItemDrag += View_ItemDrag;
            m_View.DragEnter += (sender, e) => OnDragEnter(e);
            m_View.DragOver += View_DragOver;
            m_View.DragDrop += View_DragDrop;
            m_View.DragLeave += (sender, e) => OnDragLeave(e);
            m_View.KeyDown += View_KeyDown;
            m_View.KeyUp += (sender, e) => OnKeyUp(e);
            m_View.KeyPress += (sender, e) => OnKeyPress(e);
            m_View.MouseDown += (sender, e) =>
            {
                m_FocusedAtMouseDown = m_FocusedNode;
                OnMouseDown(e);
            };
            m_View.MouseUp += (sender, e) => OnMouseUp(e);
            m_View.MouseMove += (sender, e) => OnMouseMove(e);
            m_View.Click += (sender, e) => OnClick(e);
            m_View.DoubleClick += (sender, e) => OnDoubleClick(e);
            m_View.GotFocus += (sender, e) => OnGotFocus(e);
            m_View.LostFocus += (sender, e) => OnLostFocus(e);
            m_FindBox.TextChanged += (sender, e) => FindFilterText = m_FindBox.Text;
            m_FindBox.KeyDown += FindBox_KeyDown;
            Appearance.Row.Changed += (sender, e) => ApplyRowAppearance();
        }

        public TreeListNodes Nodes => m_Nodes;

        public TreeListColumnCollection Columns { get; }

        public TreeListMultiSelection Selection { get; }

        public TreeListOptionsView OptionsView { get; }

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

        public TreeListOptionsEditForm OptionsEditForm { get; } = new TreeListOptionsEditForm();

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public TreeListViewInfo ViewInfo { get; }

        private ToolTipController m_ToolTipController;

        /// <summary>Shows the controller's tooltips over the nodes.</summary>
        public ToolTipController ToolTipController
        {
            get { return m_ToolTipController; }
            set
            {
                m_ToolTipController = value;
                value?.Attach(m_View);
            }
        }

        public Rectangle CustomizationFormBounds { get; set; }

        /// <summary>
        /// HorzScrollStep and VertScrollVisibility are only stored here and nothing reads them,
        /// whereas DevExpress TreeList scrolls by the step and shows its vertical scroll bar by the
        /// setting.
        /// </summary>
        public int HorzScrollStep { get; set; } = 3;

        public int FixedLineWidth { get; set; } = 2;

        public int MinWidth { get; set; } = 20;

        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

        public int TreeLevelWidth
        {
            get { return m_View.Indent; }
            set { m_View.Indent = value; }
        }

        public TreeListViewStyle ViewStyle
        {
            get { return m_ViewStyle; }
            set { m_ViewStyle = value; RefreshView(); }
        }

        /// <summary>The column whose value is the node text; null shows the visible columns.</summary>
        public TreeListColumn TreeViewColumn
        {
            get { return m_TreeViewColumn; }
            set { m_TreeViewColumn = value; RefreshView(); }
        }

        /// <summary>The images of the nodes (an ImageList or SvgImageCollection; ImageIndex and SelectImageIndex index it).</summary>
        public object SelectImageList
        {
            get { return m_SelectImageList; }
            set
            {
                m_SelectImageList = value;
                m_View.ImageList = value as ImageList;
                RefreshView();
            }
        }

        /// <summary>
        /// Gives the view the images of an SvgImageCollection (drawn as their placeholders) once it holds more.
        /// </summary>
        private void SyncSvgImages()
        {
            if (m_SelectImageList is SvgImageCollection svgImages && (m_View.ImageList == null || m_View.ImageList.Images.Count != svgImages.Count))
            {
                ImageList images = new ImageList { ImageSize = svgImages.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
                for (int i = 0; i < svgImages.Count; i++)
                {
                    // an entry without an image (an id nobody registered) is drawn blank
                    images.Images.Add(svgImages.GetImage(i) ?? new Bitmap(svgImages.ImageSize.Width, svgImages.ImageSize.Height));
                }
                m_View.ImageList = images;
            }
        }

        internal ImageList SelectImages => m_View.ImageList;

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set
            {
                base.ContextMenuStrip = value;
                m_View.ContextMenuStrip = value;
            }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                m_View.AllowDrop = value;
            }
        }

        public new bool Focused => m_View.Focused || ContainsFocus;

        public new bool Focus()
        {
            return m_View.Focus();
        }

        protected virtual TreeListViewInfo CreateViewInfo()
        {
            return new TreeListViewInfo(this);
        }

        internal int NextNodeId()
        {
            return ++m_LastNodeId;
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public void BeginUpdate()
        {
            m_UpdateCount++;
        }

        /// <summary>
        /// Ends a BeginUpdate; the last one shows the changes made meanwhile.
        /// </summary>
        public void EndUpdate()
        {
            if (m_UpdateCount > 0 && --m_UpdateCount == 0 && m_NeedsRebuild)
            {
                RefreshView();
            }
        }

        // ---------------------------------------------------------------- shown tree

        /// <summary>
        /// Shows the nodes again (after a filter, column or structure change), or marks it for EndUpdate.
        /// </summary>
        internal void RefreshView()
        {
            if (m_UpdateCount > 0)
            {
                m_NeedsRebuild = true;
                return;
            }
            m_NeedsRebuild = false;
            SyncSvgImages();
            if (m_FilterShown != null)
            {
                m_FilterShown = CalcFilter();
            }
            m_Rebuilding++;
            m_Syncing++;
            m_View.BeginUpdate();
            try
            {
                m_View.Nodes.Clear();
                ClearViewNodes(m_Nodes);
                foreach (TreeListNode node in m_Nodes)
                {
                    AddViewNode(m_View.Nodes, node, -1);
                }
                m_View.SelectedNode = m_FocusedNode?.ViewNode;
            }
            finally
            {
                m_View.EndUpdate();
                m_Syncing--;
                m_Rebuilding--;
            }
        }

        private static void ClearViewNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.ViewNode = null;
                ClearViewNodes(node.Nodes);
            }
        }

        private bool IsShown(TreeListNode node)
        {
            return node.Visible && (m_FilterShown == null || m_FilterShown.Contains(node));
        }

        private void AddViewNode(TreeNodeCollection target, TreeListNode node, int index)
        {
            if (!IsShown(node))
            {
                return;
            }
            TreeNode viewNode = new TreeNode { Tag = node };
            node.ViewNode = viewNode;
            ApplyNode(node);
            if (index >= 0 && index < target.Count)
            {
                target.Insert(index, viewNode);
            }
            else
            {
                target.Add(viewNode);
            }
            foreach (TreeListNode child in node.Nodes)
            {
                AddViewNode(viewNode.Nodes, child, -1);
            }
            if (node.Expanded)
            {
                viewNode.Expand();
            }
        }

        /// <summary>
        /// Shows a node's text, images, check state, selection and cell style on its TreeNode.
        /// </summary>
        private void ApplyNode(TreeListNode node)
        {
            TreeNode viewNode = node.ViewNode;
            if (viewNode == null)
            {
                return;
            }
            m_Syncing++;
            try
            {
                viewNode.Text = GetNodeText(node);
                RowInfo rowInfo = ViewInfo.CalcRowInfo(node, Rectangle.Empty);
                if (rowInfo.SelectImageBounds.IsEmpty && m_View.ImageList != null && node.ImageIndex < 0)
                {
                    // No image slot: a key that names no image shows none.
                    viewNode.ImageKey = viewNode.SelectedImageKey = "\u0000";
                }
                else
                {
                    viewNode.ImageIndex = node.ImageIndex;
                    viewNode.SelectedImageIndex = node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
                }
                if (viewNode.Checked != node.Checked)
                {
                    viewNode.Checked = node.Checked;
                }
                bool selected = Selection.Contains(node) && node != m_FocusedNode;
                viewNode.BackColor = selected ? SystemColors.GradientInactiveCaption : Color.Empty;
                // The event fires once per node, for the display column only, and only the Font
                // and ForeColor it sets are shown. DevExpress TreeList raises NodeCellStyle for
                // every cell and applies the whole appearance, back color included.
                if (NodeCellStyle != null)
                {
                    AppearanceObject appearance = new AppearanceObject();
                    appearance.Font = Appearance.Row.Font ?? m_View.Font;
                    appearance.ForeColor = m_View.ForeColor;
                    appearance.Options.UseFont = false;
                    appearance.Options.UseForeColor = false;
                    NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(GetDisplayColumn(), node, appearance));
                    viewNode.NodeFont = appearance.Options.UseFont ? appearance.Font : null;
                    viewNode.ForeColor = appearance.Options.UseForeColor ? appearance.ForeColor : Color.Empty;
                }
            }
            finally
            {
                m_Syncing--;
            }
        }

        /// <summary>The column a hit or the edit form refers to: the tree column, else the first visible column.</summary>
        private TreeListColumn GetDisplayColumn()
        {
            return m_TreeViewColumn ?? Columns.VisibleColumns.FirstOrDefault() ?? (Columns.Count > 0 ? Columns[0] : null);
        }

        /// <summary>
        /// Several visible columns are joined into one text, with empty texts dropped, because each
        /// node is a single TreeNode. DevExpress TreeList draws each column in a cell of its own.
        /// </summary>
        private string GetNodeText(TreeListNode node)
        {
            if (m_TreeViewColumn != null)
            {
                return node.GetDisplayText(m_TreeViewColumn);
            }
            List<TreeListColumn> visible = Columns.VisibleColumns;
            if (visible.Count == 0)
            {
                return node.GetDisplayText(0);
            }
            if (m_ViewStyle == TreeListViewStyle.TreeView)
            {
                return node.GetDisplayText(visible[0]);
            }
            return string.Join(" | ", visible.Select(c => node.GetDisplayText(c)).Where(t => t.Length > 0));
        }

        private void ApplyRowAppearance()
        {
            m_View.Font = Appearance.Row.Font ?? Font;
            if (Appearance.Row.BackColor != Color.Empty)
            {
                m_View.BackColor = Appearance.Row.BackColor;
            }
            if (Appearance.Row.ForeColor != Color.Empty)
            {
                m_View.ForeColor = Appearance.Row.ForeColor;
            }
        }

        internal void ApplyViewOptions()
        {
            m_View.ShowLines = OptionsView.ShowTreeLines != DefaultBoolean.False;
            if (m_View.CheckBoxes != OptionsView.CheckBoxesShown)
            {
                m_View.CheckBoxes = OptionsView.CheckBoxesShown;
                RefreshView();
            }
        }

        internal void OnNodeAdded(TreeListNode node)
        {
            if (m_UpdateCount > 0 || m_FilterShown != null)
            {
                RefreshView();
            }
            else if (node.ParentNode == null || node.ParentNode.ViewNode != null)
            {
                TreeNodeCollection target = node.ParentNode == null ? m_View.Nodes : node.ParentNode.ViewNode.Nodes;
                int index = node.Owner.TakeWhile(n => n != node).Count(n => n.ViewNode != null);
                m_Syncing++;
                try
                {
                    AddViewNode(target, node, index);
                    if (node.ParentNode != null && node.ParentNode.Expanded && !node.ParentNode.ViewNode.IsExpanded)
                    {
                        node.ParentNode.ViewNode.Expand();
                    }
                }
                finally
                {
                    m_Syncing--;
                }
            }
            if (OptionsNavigation.AutoFocusNewNode)
            {
                FocusedNode = node;
            }
        }

        internal void OnNodeRemoved(TreeListNode node, TreeListNodes owner, int index)
        {
            List<TreeListNode> gone = Selection.Where(n => IsSelfOrDescendant(n, node)).ToList();
            foreach (TreeListNode selected in gone)
            {
                Selection.Remove(selected);
            }
            if (node.ViewNode != null)
            {
                m_Syncing++;
                try
                {
                    node.ViewNode.Remove();
                }
                finally
                {
                    m_Syncing--;
                }
                ClearViewNodes(node.Nodes);
                node.ViewNode = null;
            }
            if (m_FocusedNode != null && IsSelfOrDescendant(m_FocusedNode, node))
            {
                TreeListNode neighbour = index < owner.Count ? owner[index] : index > 0 ? owner[index - 1] : owner.ParentNode;
                SetFocusedNode(neighbour, false, true);
            }
        }

        private static bool IsSelfOrDescendant(TreeListNode node, TreeListNode ancestor)
        {
            for (TreeListNode n = node; n != null; n = n.ParentNode)
            {
                if (n == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        internal void OnNodeChanged(TreeListNode node)
        {
            ApplyNode(node);
        }

        internal void OnNodeExpandedChanged(TreeListNode node)
        {
            TreeNode viewNode = node.ViewNode;
            if (viewNode == null || m_UpdateCount > 0)
            {
                m_NeedsRebuild |= m_UpdateCount > 0;
                return;
            }
            if (node.Expanded && !viewNode.IsExpanded)
            {
                viewNode.Expand();
            }
            else if (!node.Expanded && viewNode.IsExpanded)
            {
                viewNode.Collapse();
            }
        }

        private void View_ExpandChanged(TreeNode viewNode, bool expanded)
        {
            TreeListNode node = (TreeListNode)viewNode.Tag;
            node.SetExpandedState(expanded);
            if (m_Rebuilding == 0)
            {
                (expanded ? AfterExpand : AfterCollapse)?.Invoke(this, new NodeEventArgs(node));
            }
        }

        // ---------------------------------------------------------------- focus and selection

        /// <summary>
        /// The node with the focus; setting it asks BeforeFocusNode, selects it alone and raises FocusedNodeChanged.
        /// </summary>
        public TreeListNode FocusedNode
        {
            get { return m_FocusedNode; }
            set { SetFocusedNode(value, true, true); }
        }

        public TreeListColumn FocusedColumn
        {
            get { return m_FocusedColumn ?? GetDisplayColumn(); }
            set { m_FocusedColumn = value; }
        }

        private bool SetFocusedNode(TreeListNode node, bool ask, bool selectAlone)
        {
            TreeListNode old = m_FocusedNode;
            if (node == old)
            {
                return true;
            }
            if (ask && node != null)
            {
                BeforeFocusNodeEventArgs e = new BeforeFocusNodeEventArgs(node);
                BeforeFocusNode?.Invoke(this, e);
                if (!e.CanFocus)
                {
                    return false;
                }
            }
            m_FocusedNode = node;
            m_Syncing++;
            try
            {
                m_View.SelectedNode = node?.ViewNode;
            }
            finally
            {
                m_Syncing--;
            }
            if (selectAlone)
            {
                SetSelection(node == null ? new TreeListNode[0] : new[] { node });
            }
            ApplySelectionLook(old);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
            return true;
        }

        /// <summary>
        /// Makes the selection exactly these nodes, raising SelectionChanged once.
        /// </summary>
        private void SetSelection(IEnumerable<TreeListNode> nodes)
        {
            List<TreeListNode> wanted = nodes.ToList();
            if (wanted.SequenceEqual(Selection))
            {
                return;
            }
            m_Syncing++;
            List<TreeListNode> old = Selection.ToList();
            try
            {
                Selection.Clear();
                foreach (TreeListNode node in wanted)
                {
                    Selection.Add(node);
                }
            }
            finally
            {
                m_Syncing--;
            }
            foreach (TreeListNode node in old.Concat(wanted))
            {
                ApplyNode(node);
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnSelectionChanged(params TreeListNode[] nodes)
        {
            if (m_Syncing > 0)
            {
                return;
            }
            foreach (TreeListNode node in nodes)
            {
                ApplyNode(node);
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplySelectionLook(TreeListNode old)
        {
            if (old != null)
            {
                ApplyNode(old);
            }
            if (m_FocusedNode != null)
            {
                ApplyNode(m_FocusedNode);
            }
        }

        public void SelectNode(TreeListNode node)
        {
            Selection.Add(node);
        }

        public void ClearSelection()
        {
            Selection.Clear();
        }

        private void View_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // the view selecting the focused node again (e.g. when it is shown) is no focus change
            if (m_Syncing > 0 || e.Node == null || e.Node.Tag == m_FocusedNode)
            {
                return;
            }
            BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs((TreeListNode)e.Node.Tag);
            BeforeFocusNode?.Invoke(this, args);
            e.Cancel = !args.CanFocus;
        }

        private void View_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_Syncing > 0 || e.Node == null)
            {
                return;
            }
            TreeListNode node = (TreeListNode)e.Node.Tag;
            TreeListNode old = m_FocusedNode;
            Keys modifiers = ModifierKeys;
            if (OptionsSelection.MultiSelect && (modifiers & Keys.Control) != 0)
            {
                List<TreeListNode> selection = Selection.ToList();
                if (selection.Contains(node))
                {
                    selection.Remove(node);
                }
                else
                {
                    selection.Add(node);
                }
                SetFocusedNode(node, false, false);
                SetSelection(selection);
            }
            else if (OptionsSelection.MultiSelect && (modifiers & Keys.Shift) != 0 && old != null)
            {
                List<TreeListNode> visible = GetVisibleNodes();
                int from = visible.IndexOf(old);
                int to = visible.IndexOf(node);
                SetFocusedNode(node, false, false);
                if (from >= 0 && to >= 0)
                {
                    SetSelection(visible.GetRange(Math.Min(from, to), Math.Abs(to - from) + 1));
                }
            }
            else
            {
                SetFocusedNode(node, false, true);
            }
        }

        /// <summary>
        /// A click on the node that already had the focus opens the editor (when the tree is editable);
        /// a right click shows the node menu of PopupMenuShowing.
        /// </summary>
        private void View_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeListNode node = (TreeListNode)e.Node.Tag;
            if (e.Button == MouseButtons.Left && node == m_FocusedAtMouseDown && node == m_FocusedNode && e.Node.Bounds.Contains(e.Location))
            {
                ShowEditor();
                return;
            }
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (OptionsSelection.SelectNodesOnRightClick && !Selection.Contains(node))
            {
                FocusedNode = node;
            }
            // Here PopupMenuShowing is raised only for right clicks on a node and always with
            // TreeListMenuType.Node. DevExpress TreeList also raises it for column headers and
            // other areas, with other menu types.
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(new TreeListMenu(this), TreeListMenuType.Node, e.Location);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.ShowAt(m_View, e.Location);
            }
        }

        // ---------------------------------------------------------------- check boxes

        private void View_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (m_Syncing > 0)
            {
                return;
            }
            TreeListNode node = (TreeListNode)e.Node.Tag;
            CheckState next = node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            CheckNodeEventArgs args = new CheckNodeEventArgs(node, node.CheckState, next);
            BeforeCheckNode?.Invoke(this, args);
            e.Cancel = !args.CanCheck;
            m_PendingCheckState = args.State;
        }

        private void View_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (m_Syncing > 0)
            {
                return;
            }
            TreeListNode node = (TreeListNode)e.Node.Tag;
            if (OptionsBehavior.AllowRecursiveNodeChecking)
            {
                TreeListNode.SetCheckedRecursive(node, m_PendingCheckState);
                for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    bool all = parent.Nodes.All(n => n.CheckState == CheckState.Checked);
                    bool none = parent.Nodes.All(n => n.CheckState == CheckState.Unchecked);
                    parent.CheckState = all ? CheckState.Checked : none ? CheckState.Unchecked
                        : OptionsBehavior.AllowIndeterminateCheckState ? CheckState.Indeterminate : CheckState.Unchecked;
                }
            }
            else
            {
                node.CheckState = m_PendingCheckState;
            }
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        public void CheckAll()
        {
            foreach (TreeListNode node in m_Nodes)
            {
                node.CheckAll();
            }
        }

        // ---------------------------------------------------------------- order and navigation

        public void ExpandAll()
        {
            BeginUpdate();
            foreach (TreeListNode node in m_Nodes)
            {
                node.ExpandAll();
            }
            EndUpdate();
        }

        public void CollapseAll()
        {
            BeginUpdate();
            foreach (TreeListNode node in m_Nodes)
            {
                node.CollapseAll();
            }
            EndUpdate();
        }

        public int GetNodeIndex(TreeListNode node)
        {
            return node.Owner.IndexOf(node);
        }

        /// <summary>
        /// Moves a node to another index among its siblings.
        /// </summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            TreeListNodes owner = node.Owner;
            owner.Detach(node);
            owner.Insert(index, node);
            RefreshView();
        }

        public void DeleteNode(TreeListNode node)
        {
            node.Remove();
        }

        /// <summary>
        /// The shown nodes in display order, following expanded nodes only.
        /// </summary>
        internal List<TreeListNode> GetVisibleNodes()
        {
            List<TreeListNode> list = new List<TreeListNode>();
            AddVisible(m_View.Nodes, list);
            return list;
        }

        private static void AddVisible(TreeNodeCollection viewNodes, List<TreeListNode> list)
        {
            foreach (TreeNode viewNode in viewNodes)
            {
                list.Add((TreeListNode)viewNode.Tag);
                if (viewNode.IsExpanded)
                {
                    AddVisible(viewNode.Nodes, list);
                }
            }
        }

        internal TreeListNode GetVisibleNeighbour(TreeListNode node, int delta)
        {
            List<TreeListNode> visible = GetVisibleNodes();
            int index = visible.IndexOf(node) + delta;
            return visible.IndexOf(node) >= 0 && index >= 0 && index < visible.Count ? visible[index] : null;
        }

        public int GetVisibleIndexByNode(TreeListNode node)
        {
            return GetVisibleNodes().IndexOf(node);
        }

        private TreeListNode GetNodeByVisibleIndex(int index)
        {
            List<TreeListNode> visible = GetVisibleNodes();
            return index >= 0 && index < visible.Count ? visible[index] : null;
        }

        /// <summary>The display index of the topmost shown node; setting it scrolls.</summary>
        public int TopVisibleNodeIndex
        {
            get { return m_View.TopNode == null ? 0 : GetVisibleIndexByNode((TreeListNode)m_View.TopNode.Tag); }
            set
            {
                TreeListNode node = GetNodeByVisibleIndex(value);
                if (node?.ViewNode != null)
                {
                    m_View.TopNode = node.ViewNode;
                }
            }
        }

        /// <summary>
        /// The column in the result never depends on the point's X: every hit on a node reports the
        /// display column. DevExpress TreeList reports the column under the point.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            Point viewPoint = m_View.PointToClient(PointToScreen(point));
            TreeListNode node = m_View.GetNodeAt(viewPoint)?.Tag as TreeListNode;
            return new TreeListHitInfo(node, node != null ? GetDisplayColumn() : null);
        }

        /// <summary>
        /// Sets each visible column's width to its widest shown text.
        /// </summary>
        public void BestFitColumns()
        {
            List<TreeListNode> nodes = GetVisibleNodes();
            foreach (TreeListColumn column in Columns.VisibleColumns)
            {
                int width = TextRenderer.MeasureText(column.Caption, m_View.Font).Width;
                foreach (TreeListNode node in nodes)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(node.GetDisplayText(column), m_View.Font).Width);
                }
                column.Width = Math.Max(column.MinWidth, width + 8);
            }
        }

        // ---------------------------------------------------------------- find panel and filter

        public bool IsFindPanelVisible => m_FindPanelShown;

        public void ShowFindPanel()
        {
            m_FindPanelShown = true;
            m_FindBox.Visible = true;
            m_FindBox.Focus();
        }

        public void HideFindPanel()
        {
            m_FindPanelShown = false;
            m_FindBox.Visible = false;
            FindFilterText = string.Empty;
        }

        /// <summary>
        /// The find panel text; nodes whose column texts contain it (and, by FilterMode, their branches) stay shown.
        /// </summary>
        public string FindFilterText
        {
            get { return m_FindFilterText; }
            set
            {
                value = value ?? string.Empty;
                if (m_FindBox.Text != value)
                {
                    m_FindBox.Text = value;
                }
                if (m_FindFilterText == value)
                {
                    return;
                }
                m_FindFilterText = value;
                ParseFindPanelText?.Invoke(this, new ParseFindPanelTextEventArgs(value));
                FilterNodes();
            }
        }

        public void ApplyFindFilter(string filter)
        {
            FindFilterText = filter;
        }

        /// <summary>
        /// The column filter criteria; the tree keeps the text and reports the change.
        /// </summary>
        public string ActiveFilterString
        {
            get { return m_ActiveFilterString; }
            set
            {
                // No node is hidden by these criteria, unlike DevExpress TreeList, where setting
                // ActiveFilterString filters the nodes.
                m_ActiveFilterString = value ?? string.Empty;
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Applies the find text and CustomRowFilter to every node again.
        /// </summary>
        public void FilterNodes()
        {
            m_FilterShown = m_FindFilterText.Length == 0 && CustomRowFilter == null ? null : CalcFilter();
            RefreshView();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        private HashSet<TreeListNode> CalcFilter()
        {
            HashSet<TreeListNode> shown = new HashSet<TreeListNode>();
            CalcFilter(m_Nodes, shown);
            return shown;
        }

        private void CalcFilter(TreeListNodes nodes, HashSet<TreeListNode> shown)
        {
            foreach (TreeListNode node in nodes)
            {
                bool match = NodeMatches(node);
                CustomRowFilterEventArgs e = new CustomRowFilterEventArgs(node, match);
                CustomRowFilter?.Invoke(this, e);
                if (e.Handled ? e.Visible : match)
                {
                    for (TreeListNode n = node; n != null && shown.Add(n); n = n.ParentNode)
                    {
                        if (n != node && OptionsFilter.ExpandNodesOnFiltering && m_FindFilterText.Length > 0)
                        {
                            n.SetExpandedState(true);
                        }
                    }
                    if (OptionsFilter.FilterMode == FilterMode.EntireBranch)
                    {
                        AddBranch(node.Nodes, shown);
                    }
                }
                CalcFilter(node.Nodes, shown);
            }
        }

        private static void AddBranch(TreeListNodes nodes, HashSet<TreeListNode> shown)
        {
            foreach (TreeListNode node in nodes)
            {
                shown.Add(node);
                AddBranch(node.Nodes, shown);
            }
        }

        private bool NodeMatches(TreeListNode node)
        {
            if (m_FindFilterText.Length == 0)
            {
                return true;
            }
            IEnumerable<TreeListColumn> columns = Columns.VisibleColumns;
            if (m_TreeViewColumn != null)
            {
                columns = columns.Concat(new[] { m_TreeViewColumn });
            }
            if (!columns.Any())
            {
                columns = Columns;
            }
            return columns.Any(c => node.GetDisplayText(c).IndexOf(m_FindFilterText, StringComparison.OrdinalIgnoreCase) >= 0)
                || (Columns.Count == 0 && node.GetDisplayText(0).IndexOf(m_FindFilterText, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private void FindBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && !OptionsFind.AlwaysVisible)
            {
                HideFindPanel();
                m_View.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter)
            {
                m_View.Focus();
                e.Handled = true;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (OptionsFind.AlwaysVisible)
            {
                m_FindPanelShown = true;
                m_FindBox.Visible = true;
            }
        }

        // ---------------------------------------------------------------- keys and in-place editor

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyData == (Keys.Control | Keys.F))
            {
                ShowFindPanel();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2 && OptionsBehavior.Editable)
            {
                ShowEditor();
                e.Handled = true;
            }
        }

        public BaseEdit ActiveEditor => m_ActiveEditor;

        /// <summary>
        /// Opens an editor over the focused node for the focused column (when the tree and column are editable
        /// and ShowingEditor does not cancel). Enter or leaving the editor posts the value through ValidatingEditor;
        /// Escape drops it.
        /// </summary>
        public void ShowEditor()
        {
            TreeListNode node = m_FocusedNode;
            TreeListColumn column = FocusedColumn;
            if (m_ActiveEditor != null || node?.ViewNode == null || column == null || !OptionsBehavior.Editable
                || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
            {
                return;
            }
            CancelEventArgs showing = new CancelEventArgs();
            ShowingEditor?.Invoke(this, showing);
            if (showing.Cancel)
            {
                return;
            }
            BaseEdit editor = (column.ColumnEdit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = node.GetValue(column);
            Rectangle bounds = node.ViewNode.Bounds;
            editor.Bounds = new Rectangle(bounds.X, bounds.Y, Math.Max(bounds.Width, m_View.ClientSize.Width - bounds.X), bounds.Height + 4);
            editor.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    CloseEditor(e.KeyCode == Keys.Enter);
                }
            };
            editor.Leave += (sender, e) => CloseEditor(true);
            m_ActiveEditor = editor;
            m_EditColumn = column;
            m_View.Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void CloseEditor(bool post)
        {
            BaseEdit editor = m_ActiveEditor;
            if (editor == null)
            {
                return;
            }
            m_ActiveEditor = null;
            TreeListNode node = m_FocusedNode;
            if (post && node != null)
            {
                BaseContainerValidateEditorEventArgs e = new BaseContainerValidateEditorEventArgs(editor.EditValue);
                ValidatingEditor?.Invoke(this, e);
                if (e.Valid && !Equals(e.Value, node.GetValue(m_EditColumn)))
                {
                    node.SetValue(m_EditColumn, e.Value);
                    CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(m_EditColumn, node, e.Value, true));
                }
            }
            m_View.Controls.Remove(editor);
            editor.Dispose();
            m_View.Focus();
        }

        // ---------------------------------------------------------------- drag and drop

        private void View_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (OptionsDragAndDrop.DragNodesMode == DragNodesMode.None || !(e.Item is TreeNode viewNode))
            {
                return;
            }
            TreeListNode node = (TreeListNode)viewNode.Tag;
            List<TreeListNode> nodes = OptionsDragAndDrop.DragNodesMode == DragNodesMode.Multiple && Selection.Contains(node)
                ? Selection.ToList() : new List<TreeListNode> { node };
            BeforeDragNodeEventArgs args = new BeforeDragNodeEventArgs(node, nodes);
            BeforeDragNode?.Invoke(this, args);
            if (!args.CanDrag)
            {
                return;
            }
            m_DragNodes = nodes;
            try
            {
                m_View.DoDragDrop(new DataObject(typeof(TreeListNode).FullName, node), DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link);
            }
            finally
            {
                m_DragNodes = null;
            }
        }

        private void View_DragOver(object sender, DragEventArgs e)
        {
            if (m_DragNodes != null)
            {
                e.Effect = (e.KeyState & 8) != 0 ? DragDropEffects.Copy : DragDropEffects.Move;
            }
            OnDragOver(e);
        }

        /// <summary>
        /// Raises DragDrop; when the handler leaves an effect, the dragged nodes are moved (or cloned for Copy)
        /// to the drop place and AfterDropNode is raised for each.
        /// </summary>
        private void View_DragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
            if (m_DragNodes == null || e.Effect == DragDropEffects.None)
            {
                return;
            }
            DXDragEventArgs args = CreateDragArgs(e);
            TreeListNode target = args.TargetNode;
            if (target == null)
            {
                return;
            }
            bool copy = e.Effect == DragDropEffects.Copy && OptionsDragAndDrop.CanCloneNodesOnDrop;
            TreeListNode parent = args.DragInsertPosition == DragInsertPosition.AsChild ? target : target.ParentNode;
            TreeListNodes destination = parent == null ? m_Nodes : parent.Nodes;
            BeginUpdate();
            try
            {
                foreach (TreeListNode node in m_DragNodes.ToList())
                {
                    if (parent != null && IsSelfOrDescendant(parent, node))
                    {
                        continue;
                    }
                    TreeListNode moved = copy ? CloneNode(node, destination) : node;
                    if (!copy)
                    {
                        node.Owner.Detach(node);
                    }
                    else
                    {
                        destination.Detach(moved);
                    }
                    int index = args.DragInsertPosition == DragInsertPosition.Before ? destination.IndexOf(target)
                        : args.DragInsertPosition == DragInsertPosition.After ? destination.IndexOf(target) + 1 : destination.Count;
                    destination.Insert(index, moved);
                    AfterDropNode?.Invoke(this, new AfterDropNodeEventArgs(moved, parent, copy));
                }
            }
            finally
            {
                EndUpdate();
            }
            RefreshView();
        }

        private TreeListNode CloneNode(TreeListNode node, TreeListNodes destination)
        {
            TreeListNode clone = destination.Add(node.GetData());
            clone.Tag = node.Tag;
            clone.ImageIndex = node.ImageIndex;
            clone.SelectImageIndex = node.SelectImageIndex;
            clone.CheckState = node.CheckState;
            foreach (TreeListNode child in node.Nodes)
            {
                CloneNode(child, clone.Nodes);
            }
            return clone;
        }

        internal DXDragEventArgs CreateDragArgs(DragEventArgs e)
        {
            Point point = m_View.PointToClient(new Point(e.X, e.Y));
            TreeNode viewNode = m_View.GetNodeAt(point);
            DragInsertPosition position = DragInsertPosition.None;
            if (viewNode != null)
            {
                position = DragInsertPosition.AsChild;
                if (OptionsDragAndDrop.DropNodesMode == DropNodesMode.Advanced)
                {
                    int offset = point.Y - viewNode.Bounds.Top;
                    if (offset < viewNode.Bounds.Height / 4)
                    {
                        position = DragInsertPosition.Before;
                    }
                    else if (offset > viewNode.Bounds.Height * 3 / 4)
                    {
                        position = DragInsertPosition.After;
                    }
                }
            }
            IList<TreeListNode> nodes = m_DragNodes;
            if (nodes == null)
            {
                TreeListNode dragged = e.Data?.GetData(typeof(TreeListNode).FullName) as TreeListNode;
                nodes = dragged == null ? new List<TreeListNode>() : new List<TreeListNode> { dragged };
            }
            return new DXDragEventArgs(nodes, viewNode?.Tag as TreeListNode, position);
        }
    }
}
