/*
 * Modal dialog that lists accounts in a grid and returns the one the user picks. The caller
 * assigns AccountList, which turns the list into a DataTable bound to the grid, and then shows the
 * dialog. The Select button or a double-click sets DialogResult to OK. SelectedAccountId then
 * reads the AccountId column of the focused row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI;
using CommonHelper.Helper;
using PlugInBeyond.DataObjects;
using CloudAdminCommon.Helper;
using System.Data;

namespace PlugInBeyond.Dialogs
{
    public partial class SelectAccountForConnect : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The list as passed in; the grid shows a DataTable built from it, not the list itself.
        /// </summary>
        private List<AccountInfo> accounts;
        private DataTable accountTable;

        public SelectAccountForConnect()
        {
            InitializeComponent();
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.Persons;
            simpleButtonSelect.Text = CloudAdminResources.Resources.ButtonSelect;

            gridView1.DoubleClick += GridView1_DoubleClick; ;
        }

        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts as Select only while the button is enabled; passing null sender
            // and args works because the click handler does not use them.
            if (simpleButtonSelect.Enabled)
            {
                simpleButtonSelect_Click(null, null);
            }
        }

        public int SelectedAccountId
        {
            get
            {
                // Reads from the focused row's data, so AccountId must stay a column of the bound
                // table even though the designer hides that grid column.
                return gridView1.GetFocusedDataRow().GetIntFromDataRow("AccountId");
            }
        }

        public List<AccountInfo> AccountList
        {
            set
            {
                this.accounts = value;
                // Each assignment rebuilds the whole table and rebinds the grid.
                LoadAccountList();
            }
            get
            {
                return accounts;
            }
        }

        private void LoadAccountList()
        {
            accountTable = DataTableHelper.ToDataTable<AccountInfo>(accounts);
            gridControl1.DataSource = accountTable;
        }

        private void simpleButtonSelect_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog then returns OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
