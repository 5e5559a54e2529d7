/*
 * Shows the RDP local-resource settings (keyboard mode, audio playback and recording, redirected
 * devices and a tree of local drives) and converts them to and from an RDPLocalResourcesProperties
 * object. Setting Properties clones the input and fills the editors; reading Properties, or any
 * child control losing focus, copies the editor state back into one reused result object. The
 * drive tree is rebuilt on each set, and the m_initDone flag mutes the tree's check handlers while
 * code changes node states. Properties must be set before anything reads it or a control loses
 * focus, because the tree node fields are null until then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using PlugInRDP.DataObjects;
using PlugInRDP.Properties;
using PlugInRDP.RDPControl;
using PlugInRDP.Helper;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Reflection;
using DevExpress.XtraTreeList.Nodes;


namespace PlugInRDP.Controls
{
    public partial class LocalResourcesPropertiesControl : UserControl, IPropertiesControl
    {
        #region Members

        /// <summary>
        /// Result object refilled by GetProperties; the same instance is returned on every read of
        /// Properties.
        /// </summary>
        private RDPLocalResourcesProperties m_Properties;
        /// <summary>
        /// Clone of the last value given to the Properties setter, so edits in the control never
        /// change the caller's object.
        /// </summary>
        private RDPLocalResourcesProperties m_OrgProperties;
        /// <summary>
        /// Root nodes of tvResources, created by InitResourcesTreeList; only the local-drives root
        /// gets per-drive children.
        /// </summary>
        private TreeListNode treeNodeLocalDrives;
        private TreeListNode treeNodeDynamicDrives;
        private TreeListNode treeNodePnPDevices;
        private TreeListNode treeNodeVideoCams;
        /// <summary>
        /// While false, TvResources_AfterCheckNode does nothing, so checks made by code do not
        /// trigger recalculation of the parent node.
        /// </summary>
        private bool m_initDone = false;
        private bool m_ReadOnly = false;

        #endregion

        #region Constructor
        /// <summary>
        /// Loading localized texts here puts the combo box items in place before SetProperties
        /// selects them by index.
        /// </summary>
        public LocalResourcesPropertiesControl()
        {
            this.InitializeComponent();
            this.LocalizeControls();
            
            // Rows 8, 11 and 12 hold the Location, Azure AD SSO and Ports check boxes, so those
            // options stay hidden even though they are still read and written.
            tablePanel1.Rows[8].Visible = false;
            tablePanel1.Rows[11].Visible = false;
            tablePanel1.Rows[12].Visible = false;
            // Runs after InitializeComponent so that every designer control, including nested
            // ones, gets the handler.
            RegisterFocusLostHandlers(this.Controls);
        }
        #endregion        

        #region Methods

        /// <summary>
        /// Walks the control tree depth first, so every descendant's LostFocus pushes the current
        /// UI state into m_Properties.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                this.RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += this.ValueChanged;
            }
        }

        private void ValueChanged(object sender, System.EventArgs e)
        {
            this.GetProperties();
        }

        /// <summary>
        /// Fills the first root node (local drives) with one child per drive reported by
        /// RdpControl. A child is checked when LocalDrives is true and the saved list is empty,
        /// meaning all drives; otherwise it takes Redirect from the saved drive with the same name,
        /// and the last match wins. Example: saved [C: true, D: false] and drives C:, D:, E: give C
        /// checked, D and E unchecked.
        /// </summary>
        public void AddDrives(RDPLocalResourcesProperties props)
        {
            using (RdpControl cntl = new RdpControl())
            {
                List<RdpDrive> locDrvList = cntl.RdpDrives;
                // Works only because InitResourcesTreeList clears the tree and adds the
                // local-drives root first.
                TreeListNode node = this.tvResources.Nodes[0];
                if (locDrvList != null)
                {
                    //Clean up drive name
                    foreach (RdpDrive drv in locDrvList)
                    {
                        // Null characters are stripped so that names compare equal to the saved,
                        // already cleaned names.
                        drv.Name = drv.Name.Replace("\0", string.Empty);
                    }

                    foreach (RdpDrive drv in locDrvList)
                    {
                        TreeListNode newChild = node.Nodes.Add(new object[] { drv.Name.Replace("\0", string.Empty) });
                        if (props.LocalDrives && props.RdpDrives != null && props.RdpDrives.Count == 0)
                        {
                            newChild.Checked = true;
                        }
                        if (props.RdpDrives != null && props.RdpDrives.Count > 0)
                        {
                            foreach (RdpDrive rdrv in props.RdpDrives)
                            {
                                if (rdrv.Name == drv.Name)
                                {
                                    newChild.Checked = rdrv.Redirect;
                                }
                            }
                        }
                        // The child keeps the drive object itself; GetDrivesFromTree later writes
                        // Redirect back onto this same object.
                        newChild.Tag = drv;
                    }
                }
            }
        }

        /// <summary>
        /// With a node, copies its checked state to all of its children; with null it only
        /// recalculates the local-drives root.
        /// </summary>
        private void FixRootNodesCheckedState(TreeListNode node)
        {
            if (node != null)
            {
                //INFO: Disabling event handlers when checking node
                m_initDone = false;
                foreach (TreeListNode child in node.Nodes)
                {
                    child.Checked = node.Checked;
                }
                m_initDone = true;
            }
            ChangeRootNodeCheckedState(this.tvResources.Nodes[0]);
        }

        /// <summary>
        /// Sets root to Checked when every child is checked, Unchecked when none is, and
        /// Indeterminate when they differ. With no children both flags stay true and the root
        /// becomes Checked. Ends by setting m_initDone to true, which turns on tree event handling
        /// after initialization.
        /// </summary>
        private void ChangeRootNodeCheckedState(TreeListNode root)
        {
            m_initDone = false;
            bool hasNodeSelected = true;
            bool hasNodeUnselected = true;

            foreach (TreeListNode node in root.Nodes)
            {
                if (!node.Checked)
                {
                    hasNodeSelected = false;
                }
                else
                    hasNodeUnselected = false;
            }
            if (hasNodeSelected)
            {
                root.CheckState = CheckState.Checked;
            }
            else if (hasNodeUnselected)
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
        /// Rebuilds the tree on every Properties set. Roots are added in a fixed order (local
        /// drives, drives connected later, plug and play devices, video cameras), and the check
        /// handlers are attached only after the initial states are in place.
        /// </summary>
        private void InitResourcesTreeList(RDPLocalResourcesProperties props)
        {
            //INFO: Programatically adding the column headers needed for treelist visuals to display
            this.tvResources.Columns.Add().Visible = true;

            //INFO: Remove unneeded appearances
            this.tvResources.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tvResources.OptionsSelection.EnableAppearanceFocusedRow = false;

            //INFO: Remove unwanted lines and display of column header 
            this.tvResources.OptionsView.ShowColumns = false;
            this.tvResources.OptionsView.ShowFirstLines = false;
            this.tvResources.OptionsView.ShowHorzLines = false;
            this.tvResources.OptionsView.ShowIndicator = false;
            this.tvResources.OptionsView.ShowVertLines = false;

            //INFO: Not allow editing in treelist
            this.tvResources.OptionsBehavior.Editable = false;
            this.tvResources.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            //Remove existing nodes first
            this.tvResources.Nodes.Clear();
            //Add root node
            treeNodeLocalDrives = this.tvResources.Nodes.Add(new object[] { Resources.Properties_LocalResources_LocalDrives2 });
            //Add childs that are known
            AddDrives(props);
            // The remaining root nodes have no children; each one is a single on/off option.
            treeNodeDynamicDrives = tvResources.Nodes.Add(new object[] { Resources.Properties_LocalResources_LocalDrivesLater });
            treeNodePnPDevices = tvResources.Nodes.Add(new object[] { Resources.Properties_LocalResources_PlugAndPlay });
            treeNodeVideoCams = tvResources.Nodes.Add(new object[] { Resources.Properties_LocalResources_VideoCams });

            //Adjust root node state based on current states of childs
            FixRootNodesCheckedState(null);
            this.tvResources.AfterCheckNode += TvResources_AfterCheckNode;
            this.tvResources.BeforeCheckNode += TvResources_BeforeCheckNode;
        }

        /// <summary>
        /// Recomputes parent's state from its direct children and then walks up through the
        /// ancestors. Mixed children, or any indeterminate child, make it Indeterminate; all
        /// checked make it Checked; all unchecked make it Unchecked. A parent with no children is
        /// left unchanged, and doNotCheckParent set to true stops the walk.
        /// </summary>
        public void SetParentNode(TreeListNode parent, bool doNotCheckParent)
        {
            if (parent == null || doNotCheckParent)
                return;
            bool hasChildChecked = false;
            bool hasChildUnchecked = false;
            foreach (TreeListNode child in parent.Nodes)
            {
                if (child.CheckState == CheckState.Unchecked)
                {
                    hasChildUnchecked = true;
                }
                if (child.CheckState == CheckState.Checked)
                {
                    hasChildChecked = true;
                }
                if ((hasChildChecked && hasChildUnchecked) || (child.CheckState == CheckState.Indeterminate))
                {
                    parent.CheckState = CheckState.Indeterminate;
                    SetParentNode(parent.ParentNode, doNotCheckParent);
                    return;
                }
            }
            if (hasChildChecked && !hasChildUnchecked)
            {
                parent.CheckState = CheckState.Checked;
                SetParentNode(parent.ParentNode, doNotCheckParent);
                return;
            }
            if (!hasChildChecked && hasChildUnchecked)
            {
                parent.CheckState = CheckState.Unchecked;
                SetParentNode(parent.ParentNode, doNotCheckParent);
                return;
            }
        }

        /// <summary>
        /// The tree allows the indeterminate state so that the root can show a partial selection; a
        /// user click that would move into that state is turned into the opposite of the previous
        /// state, so clicking only toggles between checked and unchecked.
        /// </summary>
        private void TvResources_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
        {
            //INFO: Based on paremeter set: Two states only
            //INFO: Overrides indeterminate state to intended state
            if (e.State == System.Windows.Forms.CheckState.Indeterminate)
            {
                if (e.PrevState == CheckState.Checked)
                {
                    e.State = CheckState.Unchecked;
                }
                else if (e.PrevState == CheckState.Unchecked)
                {
                    e.State = CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Only child nodes have a parent to update; a click on a root goes no further, and with
        /// recursive checking enabled the tree itself updates that root's children.
        /// </summary>
        private void TvResources_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            //INFO: No point to try to go through the following code if we initializing the control 
            if (!m_initDone)
                return;

            if (e.Node.ParentNode != null)
            {
                TreeListNode parent = e.Node.ParentNode;
                SetParentNode(parent, false);
            }
        }

        /// <summary>
        /// Returns every drive child of the local-drives root, with Redirect set from the node's
        /// check box, so both redirected and skipped drives are listed.
        /// </summary>
        public List<RdpDrive> GetDrivesFromTree()
        {
            List<RdpDrive> drives = new List<RdpDrive>();
            foreach (TreeListNode child in treeNodeLocalDrives.Nodes)
            {
                // Skips nodes without a drive object as Tag, using an exact type match.
                if (child.Tag != null && child.Tag.GetType() == typeof(RdpDrive))
                {
                    RdpDrive drive = (RdpDrive)child.Tag;
                    drive.Redirect = child.Checked;
                    drive.Name = drive.Name.Replace("\0", string.Empty);
                    drives.Add(drive);
                }
            }
            return drives;
        }

        /// <summary>
        /// The order of items in each combo box must match the enum values, because SetProperties
        /// and GetProperties convert between SelectedIndex and the enums with a plain cast.
        /// </summary>
        private void LocalizeControls()
        {
            this.labelRedirect.Text = Resources.Properties_LocalResources_RedirectTheFollowing;
            this.labelKeyboard.Text = Resources.Properties_LocalResources_Keyboard;
            this.labelRemoteAudioSettings.Text = Resources.Properties_LocalResources_AudioSettings;
            this.labelKeyboardCombinations.Text = Resources.Properties_LocalResources_KeyboardCombinations;
            // Removes the ampersand mnemonic marker from the label text so that the accessible
            // name reads cleanly.
            this.comboBoxEditKeyboard.Properties.AccessibleName = Resources.Properties_LocalResources_KeyboardCombinations.Replace("&", string.Empty);
            this.comboBoxEditKeyboard.Properties.Items.Clear();
            this.comboBoxEditKeyboard.Properties.Items.Add(Resources.Properties_LocalResources_Keyboard_ApplyLocally);
            this.comboBoxEditKeyboard.Properties.Items.Add(Resources.Properties_LocalResources_Keyboard_ApplyRemote);
            this.comboBoxEditKeyboard.Properties.Items.Add(Resources.Properties_LocalResources_Keyboard_OnlyInFullScreen);
            this.comboBoxEditPlayback.Properties.AccessibleName = Resources.Properties_LocalResources_AudioPlayback.Replace("&", string.Empty);
            this.comboBoxEditPlayback.Properties.Items.Clear();
            this.comboBoxEditPlayback.Properties.Items.Add(Resources.Properties_LocalResources_RemoteAudio_Redirect);
            this.comboBoxEditPlayback.Properties.Items.Add(Resources.Properties_LocalResources_RemoteAudio_PlayOnServer);
            this.comboBoxEditPlayback.Properties.Items.Add(Resources.Properties_LocalResources_RemoteAudio_None);
            this.labelRemoteAudioPlayback.Text = Resources.Properties_LocalResources_AudioPlayback;
            this.labelRemoteAudioRecording.Text = Resources.Properties_LocalResources_AudioRecording;
            this.comboBoxEditRecording.Properties.AccessibleName = Resources.Properties_LocalResources_AudioRecording.Replace("&", string.Empty);
            this.comboBoxEditRecording.Properties.Items.Clear();
            this.comboBoxEditRecording.Properties.Items.Add(Resources.Properties_LocalResources_AudioRecording_RecordFromThisComputer);
            this.comboBoxEditRecording.Properties.Items.Add(Resources.Properties_LocalResources_AudioRecording_DoNotRecord);
            this.checkEditPrinter.Text = Resources.Properties_LocalResources_Printer;
            this.checkEditClipboard.Text = Resources.Properties_LocalResources_Clipboard;
            this.checkEditSmartcard.Text = Resources.Properties_LocalResources_SmartCard;
            this.checkEditWebAuthn.Text = Resources.Properties_LocalResources_WebAuthn;
            this.checkEditLocation.Text = Resources.Properties_LocalResources_Location;
            this.checkEditAadSso.Text = Resources.Properties_LocalResources_AadSso;
            this.checkEditPorts.Text = Resources.Properties_LocalResources_Ports;
        }
        #endregion

        #region IPropertiesControl Members
        /// <summary>
        /// Each read first copies the current UI state into m_Properties; a value of another type,
        /// or null, given to the setter resets the control to a new default
        /// RDPLocalResourcesProperties.
        /// </summary>
        public object Properties
        {
            get
            {
                this.GetProperties();
                return m_Properties;
            }
            set
            {
                m_OrgProperties = value is RDPLocalResourcesProperties
                    ? (RDPLocalResourcesProperties)((RDPLocalResourcesProperties)value).Clone()
                    : new RDPLocalResourcesProperties();
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Write-only; disables the visible editors and their labels, while section headings and
        /// the hidden MultiEdit check boxes are not changed.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                this.checkEditClipboard.Enabled = !m_ReadOnly;
                this.checkEditPrinter.Enabled = !m_ReadOnly;
                this.checkEditSmartcard.Enabled = !m_ReadOnly;
                this.checkEditWebAuthn.Enabled = !m_ReadOnly;
                this.checkEditAadSso.Enabled = !m_ReadOnly;
                this.checkEditLocation.Enabled = !m_ReadOnly;
                this.checkEditPorts.Enabled = !m_ReadOnly;
                this.tvResources.Enabled = !m_ReadOnly;
                this.comboBoxEditKeyboard.Enabled = !m_ReadOnly;
                this.comboBoxEditPlayback.Enabled = !m_ReadOnly;
                this.comboBoxEditRecording.Enabled = !m_ReadOnly;
                this.labelKeyboardCombinations.Enabled = !m_ReadOnly;
                this.labelRemoteAudioPlayback.Enabled = !m_ReadOnly;
                this.labelRemoteAudioRecording.Enabled = !m_ReadOnly;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// The tree must be built first because the node fields used below are created by
        /// InitResourcesTreeList.
        /// </summary>
        private void SetProperties(RDPLocalResourcesProperties props)
        {
            this.InitResourcesTreeList(props);
            this.checkEditClipboard.Checked = props.ClipBoard;
            // The root state set here is provisional; ChangeRootNodeCheckedState below
            // recalculates it from the drive children that AddDrives checked.
            if (props.LocalDrives)
            {
                if (props.RdpDrives != null && props.RdpDrives.Count > 0)
                {
                    treeNodeLocalDrives.CheckState = CheckState.Indeterminate;
                }
                else
                    treeNodeLocalDrives.CheckState = CheckState.Checked;
            }
            else
                treeNodeLocalDrives.CheckState = CheckState.Unchecked;

            this.checkEditPrinter.Checked = props.Printer;
            // m_initDone is already true at this point, but these root nodes have no parent, so
            // the after-check handler makes no changes.
            treeNodePnPDevices.Checked = props.PlugAndPlayDevices;
            treeNodeVideoCams.Checked = props.VideoCams;
            this.checkEditSmartcard.Checked = props.SmartCard;
            this.checkEditWebAuthn.Checked = props.WebAuthn;
            this.checkEditLocation.Checked = props.Location;
            this.checkEditAadSso.Checked = props.AzureAdSso;
            this.checkEditPorts.Checked = props.Serial;
            treeNodeDynamicDrives.Checked = props.DynamicLocalDrives;

            // Example: LocalDrives true with an empty drive list checks every child in AddDrives,
            // so the root ends up Checked; a saved list that mixes true and false ends up
            // Indeterminate.
            ChangeRootNodeCheckedState(treeNodeLocalDrives);
            // Each enum's integer value is used directly as the item index.
            this.comboBoxEditKeyboard.SelectedIndex = (int)props.KeyboardMode;
            this.comboBoxEditPlayback.SelectedIndex = (int)props.RemoteAudioPlayback;
            this.comboBoxEditRecording.SelectedIndex = (int)props.RemoteAudioRecording;
        }

        /// <summary>
        /// Writes into the existing m_Properties when there is one, so earlier readers of
        /// Properties also see the updated values.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new RDPLocalResourcesProperties();
            }
            m_Properties.ClipBoard = this.checkEditClipboard.Checked;
            m_Properties.LocalDrives = treeNodeLocalDrives.Checked;
            // Encodes the drive selection in the inverse of the form AddDrives reads: a fully
            // checked root saves an empty list, meaning all drives, and an unchecked root also
            // saves an empty list; only a partial selection saves each drive with its own Redirect
            // flag.
            if (treeNodeLocalDrives.CheckState != CheckState.Unchecked)
            {
                if (treeNodeLocalDrives.CheckState == CheckState.Checked)
                {
                    m_Properties.RdpDrives = new List<RdpDrive>();
                }
                else
                {
                    m_Properties.RdpDrives = GetDrivesFromTree();
                }
            }
            else
            {
                m_Properties.RdpDrives = new List<RdpDrive>();
            }
            m_Properties.DynamicLocalDrives = treeNodeDynamicDrives.Checked;
            m_Properties.VideoCams = treeNodeVideoCams.Checked;
            m_Properties.Printer = this.checkEditPrinter.Checked;
            m_Properties.Serial = this.checkEditPorts.Checked;
            m_Properties.SmartCard = this.checkEditSmartcard.Checked;
            m_Properties.WebAuthn = this.checkEditWebAuthn.Checked;
            m_Properties.Location = this.checkEditLocation.Checked;
            m_Properties.AzureAdSso = this.checkEditAadSso.Checked;
            m_Properties.PlugAndPlayDevices = treeNodePnPDevices.Checked;
            // SelectedIndex -1 (no item selected) would be cast unchanged into the enum.
            m_Properties.KeyboardMode =
                (RDPLocalResourcesProperties.RDPKeyboardMode)this.comboBoxEditKeyboard.SelectedIndex;
            m_Properties.RemoteAudioPlayback =
                (RDPLocalResourcesProperties.RDPRemoteAudioPlayback)this.comboBoxEditPlayback.SelectedIndex;
            m_Properties.RemoteAudioRecording =
                (RDPLocalResourcesProperties.RDPRemoteAudioRecording)this.comboBoxEditRecording.SelectedIndex;
        }
        #endregion
    }
}
