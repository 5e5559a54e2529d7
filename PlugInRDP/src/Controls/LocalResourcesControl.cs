/*
 * Shows RDP local-resource choices as a check-box tree with two top-level nodes: one lists local
 * drives as children, and the other stands for drives connected later. The constructor builds the
 * two roots and wires the check events. InitNodes must then be called once to copy saved settings
 * and the client's drive list into the tree; after that, GetDriveMapping and GetDrivesFromTree
 * read the user's choices back. The drives root is always reached as Nodes[0], so it must stay the
 * first node added. The m_initDone flag is both a one-time guard and a switch that mutes
 * AfterCheckNode while code changes check states.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PlugInRDP.Properties;
using PlugInRDP.DataObjects;
using PlugInRDP.RDPControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace PlugInRDP.Controls
{
    public partial class LocalResourcesControl : UserControl
    {
        /// <summary>
        /// Second top-level node; only its own check box carries the DynamicLocalDrives setting,
        /// and it gets no children here.
        /// </summary>
        TreeListNode m_dynamicDrivesNode = null;
        
        /// <summary>
        /// ChangeRootNodeCheckedState and FixRootNodesCheckedState clear this briefly so
        /// AfterCheckNode ignores their changes. Both set it back to true, so any call to them also
        /// makes later InitNodes calls return early.
        /// </summary>
        bool m_initDone = false;

        /// <summary>
        /// While true, BeforeCheckNode leaves the requested state untouched.
        /// </summary>
        bool m_CheckedByCode = false; //  kontroluje že zmeny vykonava kod a nie uzivatel

        public LocalResourcesControl()
        {
            InitializeComponent();
            InitTreeList();
            
            // pridám vetvicku s rootom
            tvResources.Nodes.Clear();
            // Clear drops any existing nodes, so the drives root is recreated and stored in
            // treeNode3. Because it is added first it becomes Nodes[0], which AddDrives,
            // GetDrivesFromTree and ChangeRootNodeCheckedState rely on.
            treeNode3 = tvResources.Nodes.Add(new object[] { Properties.Resources.Properties_LocalResources_LocalDrives2});
            
            m_dynamicDrivesNode = tvResources.Nodes.Add(new object[] { Properties.Resources.Properties_LocalResources_LocalDrivesLater});
            
            tvResources.AfterCheckNode += new NodeEventHandler(TvResources_AfterCheckNode);
            
            tvResources.BeforeCheckNode += new CheckNodeEventHandler(TvResources_BeforeCheckNode);
        }



        private void InitTreeList()
        {
            // The single column holds the node text; each node is added with a one-element value
            // array that fills it.
            tvResources.Columns.Add().Visible = true;
            tvResources.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeList;
            tvResources.OptionsView.AutoWidth = true;
            tvResources.OptionsSelection.EnableAppearanceFocusedCell = false;
            tvResources.OptionsSelection.EnableAppearanceFocusedRow = false;
            tvResources.OptionsView.ShowColumns = false;
            tvResources.OptionsView.ShowFirstLines = false;
            tvResources.OptionsView.ShowHorzLines = false;
            tvResources.OptionsView.ShowIndicator = false;
            tvResources.OptionsView.ShowVertLines = false;
            tvResources.OptionsBehavior.Editable = false;
            
            // This second assignment overrides the TreeList style set above, so the control is
            // drawn as a tree view.
            tvResources.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
        }
        
        /// <summary>
        /// Only the first call does anything. The drive nodes come from control.RdpDrives, while
        /// props decide which of them start checked.
        /// </summary>
        public void InitNodes(RDPLocalResourcesProperties props, RDPControl.RdpControl control)
        {
            if (m_initDone)
            {
                return;
            }
            m_initDone = true;
            m_dynamicDrivesNode.Checked = props.DynamicLocalDrives;
            AddDrives(props, control.RdpDrives);
            
            // AddDrives sets only the children, so the drives root's own state is then recomputed
            // from them.
            tvResources.ExpandAll();
            
            //fixing root nodes
            FixRootNodesCheckedState(null);
        }
        
        /// <summary>
        /// With a node, it pushes that node's checked value down to its direct children while
        /// AfterCheckNode is muted; with null it skips that step. Either way it ends by recomputing
        /// the drives root, never the dynamic-drives root.
        /// </summary>
        private void FixRootNodesCheckedState(TreeListNode node)
        {
            
            if (node != null)
            {
                m_initDone = false;
                foreach (TreeListNode item in node.Nodes)
                {
                    item.Checked = node.Checked;
                }
                m_initDone = true;
            }

            ChangeRootNodeCheckedState(tvResources.Nodes[0]);
        }

        /// <summary>
        /// Derives the root state from its direct children: all checked gives Checked, none checked
        /// gives Unchecked, and a mix gives Indeterminate. For example, C: checked and D: unchecked
        /// gives Indeterminate. With no children both flags stay true, so an empty drive list
        /// leaves the root Checked.
        /// </summary>
        private void ChangeRootNodeCheckedState(TreeListNode root)
        {
            m_initDone = false;
            
            bool allNodesSelected = true;
            bool noneNodeSelected = true;

            foreach (TreeListNode node in root.Nodes)
            {
                if (!node.Checked)
                {
                    allNodesSelected = false;
                }
                else
                {
                    noneNodeSelected = false;
                }
            }
            if (allNodesSelected)
            {
                root.CheckState = CheckState.Checked;
            }
            else if (noneNodeSelected)
            {
                root.CheckState = CheckState.Unchecked;
            }
            else
            {
                root.CheckState = CheckState.Indeterminate;
            }
            m_initDone = true;
        }

        /// <summary>
        /// Adds one child under the drives root per available drive and keeps the drive object in
        /// Tag. If LocalDrives is set and the saved list is empty, every drive is checked. A
        /// non-empty saved list sets each drive to the Redirect of the saved entry with the same
        /// name, with the last match winning, and leaves unmatched drives unchecked. A null saved
        /// list leaves all drives unchecked, and a null available list adds nothing.
        /// </summary>
        public void AddDrives(RDPLocalResourcesProperties props, List<RdpDrive> available)
        {
            TreeListNode rootNode = tvResources.Nodes[0];
            
            if (available != null)
            {
                foreach (RdpDrive drv in available)
                {
                    // Names are cleaned on the caller's own objects before they are compared with
                    // saved names below; saved names are compared as they are.
                    drv.Name = drv.Name.Replace("\0", string.Empty);
                }

                //drivery
                foreach (RdpDrive rd in available)
                {
                    TreeListNode drive = rootNode.Nodes.Add(new object[] { rd.Name.Replace("\0", string.Empty) });
                    

                    if (props.LocalDrives == true && props.RdpDrives != null && props.RdpDrives.Count == 0)
                    {
                        drive.Checked = true;
                    }
                    if (props.RdpDrives != null && props.RdpDrives.Count > 0)
                    {
                        foreach (RdpDrive savedDrive in props.RdpDrives)
                        {
                            if (savedDrive.Name == rd.Name)
                            {
                                drive.Checked = savedDrive.Redirect;
                            }
                        }
                    }
                    drive.Tag = rd;
                }
            }
        }

        /// <summary>
        /// Returns the drives root state, which is Indeterminate when only some drives are checked.
        /// </summary>
        public CheckState GetDriveMapping()
        {
            return treeNode3.CheckState;
        }

        /// <summary>
        /// Walks the drive nodes in tree order and writes each node's check into the RdpDrive held
        /// in its Tag, so the objects passed to AddDrives are updated too. Tags whose exact type is
        /// not RdpDrive are skipped.
        /// </summary>
        public List<RdpDrive> GetDrivesFromTree()
        {
            List<RdpDrive> drives = new List<RdpDrive>();
            foreach (TreeListNode node in tvResources.Nodes[0].Nodes)
            {
                if (node.Tag != null && node.Tag.GetType() == typeof(RdpDrive))
                {
                    RdpDrive drv = (RdpDrive)node.Tag;
                    drv.Redirect = node.Checked;
                    drv.Name =  drv.Name.Replace("\0", string.Empty);

                    drives.Add(drv);
                }
            }

            return drives;
        }

        /// <summary>
        /// Recomputes parent from its children and then repeats upward. An Indeterminate child, or
        /// a mix of Checked and Unchecked, stops the scan and makes the parent Indeterminate.
        /// Otherwise all Checked or all Unchecked sets that state. A parent with no children is
        /// left untouched.
        /// </summary>
        public void SetParentNode(TreeListNode parent, bool doNotCheckParent)
        {
            if (parent == null || doNotCheckParent)
                return;

            bool isValueChecked = false;
            bool isValueUnChecked = false;

            foreach (TreeListNode item in parent.Nodes)
            {
                if (item.CheckState == CheckState.Unchecked)
                {
                    isValueUnChecked = true;
                }
                if (item.CheckState == CheckState.Checked)
                {
                    isValueChecked = true;
                }
                if ((isValueChecked && isValueUnChecked) || item.CheckState == CheckState.Indeterminate)
                {
                    parent.CheckState = CheckState.Indeterminate;
                    SetParentNode(parent.ParentNode, doNotCheckParent);
                    return;
                }
            }
            if (isValueChecked && !isValueUnChecked)
            {
                parent.CheckState = CheckState.Checked;
                SetParentNode(parent.ParentNode, doNotCheckParent);
                return;
            }
            if (!isValueChecked && isValueUnChecked)
            {
                parent.CheckState = CheckState.Unchecked;
                SetParentNode(parent.ParentNode, doNotCheckParent);
                return;
            }
        }

        void TvResources_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // V komponente DevExpress status INDETERMINATE nastava v troch pripadoch
            // 
            // 1) kedze uzivatel nastavi State na 0 tak sa node rekurzivne updatuje a dostane inicializacnu hodnotu
            //    tu kontrolujem ze cheky su vykonane kodom
            // 2) Po nastaveni potomka napr na CHECKED
            // 3) uzivatel rucne klikne na prvok. To znamena ze prechadza klikmi Checked, Indeterminate, Unchecked.
            //    V tomto pripade kedze parent je vsetkymi potomkami id vyplneny bez vynimky, tak ma byt nastaveny status Checked
            //    ale on nastav Indeterminate a teda musim upravit stav priamo
            // 
            if (m_CheckedByCode)
                return;

            // A click on a checked node would move it to Indeterminate. Turning that into
            // Unchecked, and Unchecked into Checked below, makes each click flip between just two
            // states.
            if (e.State == CheckState.Indeterminate && e.PrevState == CheckState.Checked)
            {
                e.State = CheckState.Unchecked;
                return;
            }
            if (e.State == CheckState.Indeterminate && e.PrevState == CheckState.Unchecked)
            {
                e.State = CheckState.Checked;
                return;
            }
        }


        void TvResources_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (!m_initDone)
                return;

            if (e.Node.ParentNode != null)
            {

                // Passing true makes SetParentNode return before looking at any node, so this call
                // changes no check state.
                SetParentNode(e.Node.ParentNode, true);
            }
        }
    }
}
