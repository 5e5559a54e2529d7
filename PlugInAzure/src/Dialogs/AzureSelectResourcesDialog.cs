/*
 * Loads the resource groups of the default subscription into a checkable list and hands the user's
 * choice back as AzureResourceGroupInfo entries. Nothing is loaded by the constructor: assigning
 * ResourceGroupList fetches every group through the helper's ArmClient, pre-checks those named in
 * the assigned list and stores each item's info in its Tag. Reading ResourceGroupList collects the
 * checked Tags in list order and returns an empty list when every item is checked.
 * m_ResourceGroups is shared by both accessors, so a read replaces the list that was assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PlugInAzure.DataObjects;
using PlugInAzure.Properties;
using PlugInAzure.Helper;
using Azure.ResourceManager.Resources;

namespace PlugInAzure.Dialogs
{
    /// <summary>
    /// Lists the resource groups of the default subscription with a checkbox each. The choice is
    /// read back through ResourceGroupList.
    /// </summary>
    public class AzureSelectResourcesDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only its ArmClient is used, and only when ResourceGroupList is assigned.
        /// </summary>
        private AzureAccessHelper m_AzureAccessHelper;
        /// <summary>
        /// Holds the assigned list until the getter overwrites it with a freshly built selection
        /// list.
        /// </summary>
        private List<AzureResourceGroupInfo> m_ResourceGroups;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlResourceGroups;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectNone;

        public AzureSelectResourcesDialog(AzureAccessHelper azureAccessHelper)
        {
            InitializeComponent();
            // LocalizeControls sets text on controls that InitializeComponent creates, so it has
            // to run second.
            LocalizeControls();
            // The item list stays empty until ResourceGroupList is assigned.
            m_AzureAccessHelper = azureAccessHelper;
        }

        /// <summary>
        /// When every item is checked the getter returns an empty list, which the sync treats as
        /// all groups. For example, 5 of 5 checked yields 0 entries.
        /// </summary>
        public List<AzureResourceGroupInfo> ResourceGroupList
        {
            get
            {
                m_ResourceGroups = GetSelectedResourceGroups();
                // With no items loaded, 0 checked of 0 items also counts as all checked and yields
                // an empty list.
                if (m_ResourceGroups.Count == checkedListBoxControlResourceGroups.Items.Count)
                {
                    m_ResourceGroups.Clear();
                }
                return m_ResourceGroups;
            }
            // Assigning reloads every group from the subscription and replaces the current items.
            set
            {
                m_ResourceGroups = value;
                ShowResourceGroups();
            }
        }

        /// <summary>
        /// Each item's Tag holds its AzureResourceGroupInfo, and the result keeps the list order.
        /// </summary>
        private List<AzureResourceGroupInfo> GetSelectedResourceGroups()
        {
            List<AzureResourceGroupInfo> resourceGroups = new List<AzureResourceGroupInfo>();
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControlResourceGroups.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    resourceGroups.Add(item.Tag as AzureResourceGroupInfo);
                }
            }
            return resourceGroups;
        }

        /// <summary>
        /// Enumerating the collection makes the service requests on the calling thread, which here
        /// is the UI thread.
        /// </summary>
        private void ShowResourceGroups()
        {
            checkedListBoxControlResourceGroups.Items.Clear();
            // Matching against the assigned list is by Name alone with ordinal ==, so "Prod" and
            // "prod" are different groups.
            var rgs = m_AzureAccessHelper.ArmClient.GetDefaultSubscription().GetResourceGroups();
            foreach (ResourceGroupResource rg in rgs)
            {
                // An item starts checked when its group is in the assigned list.
                bool isChecked = m_ResourceGroups != null && m_ResourceGroups.Exists(g => g != null && g.Name == rg.Data.Name);
                DevExpress.XtraEditors.Controls.CheckedListBoxItem item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(rg.Data.Name, isChecked);
                // The Tag is built from service data, not taken from the assigned list, so the
                // returned Id is always the one the service reports.
                AzureResourceGroupInfo rgInfo = new AzureResourceGroupInfo
                {
                    Name = rg.Data.Name,
                    Id = rg.Id
                };
                item.Tag = rgInfo;
                checkedListBoxControlResourceGroups.Items.Add(item);
            }
        }

        private void LocalizeControls()
        {
            IconOptions.SvgImage = Resources.Sync_Azure;
            Text = Resources.AzureSelectResourceGroups_Title;
            simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            simpleButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            simpleButtonSelectAll.Text = CloudAdminResources.Resources.ButtonSelectAll;
            simpleButtonSelectNone.Text = CloudAdminResources.Resources.ButtonSelectNone;
            labelControl1.Text = Resources.AzureSelectResourceGroups_Info;
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControlResourceGroups.Items)
            {
                // After Select All, the getter returns an empty list, meaning all groups.
                item.CheckState = CheckState.Checked;
            }
        }

        private void simpleButtonSelectNone_Click(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControlResourceGroups.Items)
            {
                // After Select None, the getter returns an empty list of checked groups, since
                // none are checked.
                item.CheckState = CheckState.Unchecked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values, so clicking them closes a modal dialog with
        /// that result, and AcceptButton and CancelButton map Enter and Escape onto them.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBoxControlResourceGroups = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSelectNone = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlResourceGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxControlResourceGroups
            // 
            this.checkedListBoxControlResourceGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxControlResourceGroups.CheckOnClick = true;
            this.checkedListBoxControlResourceGroups.Location = new System.Drawing.Point(12, 31);
            this.checkedListBoxControlResourceGroups.Name = "checkedListBoxControlResourceGroups";
            this.checkedListBoxControlResourceGroups.Size = new System.Drawing.Size(547, 213);
            this.checkedListBoxControlResourceGroups.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(148, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Select resource groups to sync";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(484, 254);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 2;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(403, 254);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 3;
            this.simpleButtonOK.Text = "OK";
            // 
            // simpleButtonSelectAll
            // 
            this.simpleButtonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSelectAll.Location = new System.Drawing.Point(12, 254);
            this.simpleButtonSelectAll.Name = "simpleButtonSelectAll";
            this.simpleButtonSelectAll.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonSelectAll.TabIndex = 4;
            this.simpleButtonSelectAll.Text = "Select All";
            this.simpleButtonSelectAll.Click += new System.EventHandler(this.simpleButtonSelectAll_Click);
            // 
            // simpleButtonSelectNone
            // 
            this.simpleButtonSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSelectNone.Location = new System.Drawing.Point(93, 254);
            this.simpleButtonSelectNone.Name = "simpleButtonSelectNone";
            this.simpleButtonSelectNone.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonSelectNone.TabIndex = 5;
            this.simpleButtonSelectNone.Text = "Select None";
            this.simpleButtonSelectNone.Click += new System.EventHandler(this.simpleButtonSelectNone_Click);
            // 
            // AzureSelectResourcesDialog
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(571, 287);
            this.Controls.Add(this.simpleButtonSelectNone);
            this.Controls.Add(this.simpleButtonSelectAll);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkedListBoxControlResourceGroups);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AzureSelectResourcesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resource Groups";
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlResourceGroups)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
