/*
 * Shows a checkbox tree of local resources (smart cards, ports, drives and Plug and Play devices)
 * for an RDP connection and maps it to and from an RdpControl's redirect settings. InitNodes
 * copies the flags and the drive and device lists into the tree, and the Get methods read the
 * checked states back out. Checking the Drives or Devices root sets all of its children to match,
 * and after any user check each of those two roots is recomputed as checked only when all its
 * children are checked. The m_initDone flag keeps the AfterCheck handler quiet while the code sets
 * Checked itself, because each such assignment raises AfterCheck again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using AxMSTSCLib;
using MSTSCLib;


namespace PlugInRDP.RDPControl
{
    public class LocalResourcesControl : UserControl
    {
        /// <summary>
        /// Created once in the constructor and appended last under the Drives root by AddDrives; it
        /// has no Tag, so GetDrivesFromTree skips it and its state is read through GetDynamicDrives
        /// instead.
        /// </summary>
        private TreeNode m_dynamicDrivesNode = null;
        private TreeNode m_dynamicDevicesNode = null;
        /// <summary>
        /// False until InitNodes finishes and while code assigns Checked; tvResources_AfterCheck
        /// acts only when this is true.
        /// </summary>
        private bool m_initDone = false;

        private System.ComponentModel.IContainer components = null;
        private TreeView tvResources;

        public LocalResourcesControl()
        {
            this.InitializeComponent();

            this.m_dynamicDrivesNode = new TreeNode();
            this.m_dynamicDrivesNode.Text = "Drives that I plug in later";

            this.m_dynamicDevicesNode = new TreeNode();
            this.m_dynamicDevicesNode.Text = "Devices that I plug in later";
        }

        /// <summary>
        /// Initialize the bool values in the nodes.
        /// </summary>
        public void InitNodes(RdpControl rdpControl)
        {
            // m_initDone is still false here, so these assignments and the node additions below do
            // not trigger root propagation.
            this.SetSmartCards(rdpControl.RedirectSmartCards);
            this.SetPorts(rdpControl.RedirectPorts);
            this.m_dynamicDrivesNode.Checked = rdpControl.RedirectDrivesDynamically;
            this.m_dynamicDevicesNode.Checked = rdpControl.RedirectPnpDevicesDynamically;

            this.AddDrives(rdpControl.RdpDrives);
            this.AddDevices(rdpControl.RdpDevices);

            // Passing null skips the push down to children and only recomputes the two roots; for
            // example, drives C and D checked but the later-drives node unchecked leaves the
            // Drives root unchecked.
            this.m_initDone = true;
            this.FixRootNodesCheckedState(null);
        }

        #region Root nodes checked state.
        /// <summary>
        /// Sets the right checked states to the root nodes.
        /// </summary>
        private void FixRootNodesCheckedState(TreeNode node)
        {
            if (node != null)
            {
                // Cleared so that setting each child's Checked does not re-enter this method
                // through AfterCheck.
                this.m_initDone = false;

                if (node == this.tvResources.Nodes["tnRootDrives"])
                {
                    foreach (TreeNode childNode in this.tvResources.Nodes["tnRootDrives"].Nodes)
                    {
                        // Children include the dynamic node, which therefore follows the root as
                        // well.
                        childNode.Checked = node.Checked;
                    }
                }
                else if (node == this.tvResources.Nodes["tnRootDevices"])
                {
                    foreach (TreeNode childNode in this.tvResources.Nodes["tnRootDevices"].Nodes)
                    {
                        childNode.Checked = node.Checked;
                    }
                }

                this.m_initDone = true;
            }

            // Runs for every check, so a change to one child bubbles up: unchecking a single drive
            // unchecks the Drives root, and rechecking it when all the others are checked checks
            // the root again.
            this.ChangeRootNodeCheckedState(this.tvResources.Nodes["tnRootDrives"]);
            this.ChangeRootNodeCheckedState(this.tvResources.Nodes["tnRootDevices"]);
        }

        /// <summary>
        /// Change the state of the root nodes.
        /// </summary>
        private void ChangeRootNodeCheckedState(TreeNode root)
        {
            // Without this, assigning root.Checked would raise AfterCheck and push the root's new
            // state down, unchecking every child when only one was unchecked.
            this.m_initDone = false;

            // A root with no children stays true and ends up checked.
            bool isChecked = true;
            foreach (TreeNode node in root.Nodes)
            {
                if (!node.Checked)
                {
                    isChecked = false;
                    break;
                }
            }

            root.Checked = isChecked;

            this.m_initDone = true;
        }
        #endregion

        #region Drives
        public void AddDrives(List<RdpDrive> drives)
        {
            // Nodes are appended without clearing the root, so existing children remain.
            TreeNode tnRoot = this.tvResources.Nodes["tnRootDrives"];

            if ((drives != null) && (drives.Count > 0))
            {
                foreach (RdpDrive drive in drives)
                {
                    TreeNode node = new TreeNode();
                    node.Name = drive.Name;
                    node.Text = drive.Name;
                    node.Checked = drive.Redirect;
                    node.Tag = drive;
                    tnRoot.Nodes.Add(node);
                }
            }

            // Added after the real drives even when the list is null or empty.
            tnRoot.Nodes.Add(this.m_dynamicDrivesNode);
        }

        public List<RdpDrive> GetDrivesFromTree()
        {
            List<RdpDrive> list = new List<RdpDrive>();

            foreach (TreeNode node in this.tvResources.Nodes["tnRootDrives"].Nodes)
            {
                // Exact type match, so only nodes built by AddDrives count; the untagged dynamic
                // node is left out.
                if ((node.Tag != null) && (node.Tag.GetType() == typeof(RdpDrive)))
                {
                    RdpDrive drive = (RdpDrive)node.Tag;
                    // The checkbox state is written into Redirect before the drive is returned.
                    drive.Redirect = node.Checked;
                    list.Add(drive);
                }
            }

            return list;
        }
        #endregion

        #region Devices
        public void AddDevices(List<RdpDevice> devices)
        {
            TreeNode tnRoot = this.tvResources.Nodes["tnRootDevices"];

            if ((devices != null) && (devices.Count > 0))
            {
                foreach (RdpDevice device in devices)
                {
                    TreeNode node = new TreeNode();
                    node.Name = device.Name;
                    node.Text = device.Name;
                    node.Checked = device.Redirect;
                    node.Tag = device;
                    tnRoot.Nodes.Add(node);
                }
            }

            // As with drives, the dynamic devices node goes last whatever the list held.
            tnRoot.Nodes.Add(this.m_dynamicDevicesNode);
        }

        public List<RdpDevice> GetDevicesFromTree()
        {
            List<RdpDevice> list = new List<RdpDevice>();

            foreach (TreeNode node in this.tvResources.Nodes["tnRootDevices"].Nodes)
            {
                // Exact type match, so the untagged dynamic devices node is left out.
                if ((node.Tag != null) && (node.Tag.GetType() == typeof(RdpDevice)))
                {
                    RdpDevice device = (RdpDevice)node.Tag;
                    device.Redirect = node.Checked;
                    list.Add(device);
                }
            }

            return list;
        }
        #endregion

        #region Smart Cards
        public void SetSmartCards(bool value)
        {
            // The Smart Cards and Ports roots have no children, so a single checkbox holds each
            // setting and root recomputation never touches them.
            this.tvResources.Nodes["tnRootSmartCards"].Checked = value;
        }

        public Boolean GetSmartCards()
        {
            return this.tvResources.Nodes["tnRootSmartCards"].Checked;
        }
        #endregion

        #region Ports
        public void SetPorts(Boolean value)
        {
            this.tvResources.Nodes["tnRootPorts"].Checked = value;
        }

        public Boolean GetPorts()
        {
            return this.tvResources.Nodes["tnRootPorts"].Checked;
        }
        #endregion

        #region Dynamic redirections
        public Boolean GetDynamicDrives()
        {
            return this.m_dynamicDrivesNode.Checked;
        }

        public Boolean GetDynamicDevices()
        {
            return this.m_dynamicDevicesNode.Checked;
        }
        #endregion

        private void tvResources_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ignores checks made during initialization or by the propagation code itself.
            if (this.m_initDone)
            {
                this.FixRootNodesCheckedState(e.Node);
            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode tn1 = new TreeNode("Smart Cards");
            TreeNode tn2 = new TreeNode("Ports");
            TreeNode tn3 = new TreeNode("Drives");
            TreeNode tn4 = new TreeNode("Other supported Plug and Play (PnP) devices");

            this.tvResources = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tvResources
            // 
            this.tvResources.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvResources.CheckBoxes = true;
            this.tvResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvResources.HideSelection = false;
            this.tvResources.Location = new System.Drawing.Point(0, 0);
            this.tvResources.Name = "tvResources";
            tn1.Name = "tnRootSmartCards";
            tn1.Text = "Smart Cards";
            tn2.Name = "tnRootPorts";
            tn2.Text = "Ports";
            tn3.Name = "tnRootDrives";
            tn3.Text = "Drives";
            tn4.Name = "tnRootDevices";
            tn4.Text = "Other supported Plug and Play (PnP) devices";
            this.tvResources.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { tn1, tn2, tn3, tn4});
            this.tvResources.ShowLines = false;
            this.tvResources.Size = new System.Drawing.Size(366, 208);
            this.tvResources.TabIndex = 0;
            this.tvResources.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvResources_AfterCheck);
            // 
            // LocalResourcesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvResources);
            this.Name = "LocalResourcesControl";
            this.Size = new System.Drawing.Size(366, 208);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
