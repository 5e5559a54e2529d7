/*
 * Modal dialog that logs in with a stored credential, fetches the server's database list and lets
 * the user check a database. Databases whose fingerprint is in the given list start out checked.
 * The constructor loads the list before it hooks the ItemCheck handler, so several pre-checked
 * items all stay checked. After that, checking an item unchecks every other item. The caller reads
 * UsedDatabases once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PlugInPasswordDepot.DataObjects;
using PlugInPasswordDepot.Helper;
using CloudAdminAPI.Access;
using CloudAdminResources;

namespace PlugInPasswordDepot.Dialogs
{
    public partial class SelectDatabasesDialog : DevExpress.XtraEditors.XtraForm
    {
        private Guid CredId = Guid.Empty;
        /// <summary>
        /// LoadDatabases calls Contains on this list for every database, so the caller passes a
        /// list, which may be empty if nothing should start checked.
        /// </summary>
        private List<string> CheckedFingerprints = null;

        // Used for Dialog for Database-Sync-Folder selection
        public SelectDatabasesDialog(Guid credId, List<string> checkedFingerprints)
        {
            InitializeComponent();
            CredId = credId;
            CheckedFingerprints = checkedFingerprints;
            LoadDatabases();
            LocalizeControls();

            // The handler is attached only after LoadDatabases, so adding pre-checked items does
            // not trigger the one-checked rule.
            this.checkedListBoxControl1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.CheckedListBoxControl1_ItemCheck);
        }

        // Allows only one checked database
        private void CheckedListBoxControl1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Only a change to checked is handled, and unchecking leaves the other items as they
            // are. Example: with A checked, checking C sets A and B to unchecked.
            if (e.State == CheckState.Checked)
            {
                int newCheckedIndex = e.Index;
                var newCheckedItem = checkedListBoxControl1.Items[newCheckedIndex];

                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem otherItem in checkedListBoxControl1.Items)
                {
                    // Items are compared as objects rather than by index, so only the newly
                    // checked item keeps its state.
                    if (!otherItem.Equals(newCheckedItem))
                    {
                        otherItem.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        private void LocalizeControls()
        {
            Text = Properties.Resources.SelectDatabasesTitle;
            simpleButtonCancel.Text = Resources.ButtonCancel;
            simpleButtonOK.Text = Resources.ButtonOK;
        }

        // Load Databases to display for selection
        private void LoadDatabases()
        {
            try
            {
                // The dialog is the owner, so the password and second-factor prompts open over it.
                var apiHelper = new PasswordDepotApiHelper(this);

                // The login runs on this (the UI) thread, which handles its messages while it waits,
                // so its second-factor prompt can be answered. Task.Run runs the awaits below on the
                // thread pool, so waiting there does not block their continuations on the UI thread.
                var loginResultTask = apiHelper.Login(CredId);
                while (!loginResultTask.IsCompleted)
                    Application.DoEvents();

                // If login fails or is cancelled, nothing is loaded and no logout is sent.
                if (loginResultTask.Result)
                {
                    var databasesTask = System.Threading.Tasks.Task.Run(async ()
                     => await apiHelper.GetDatabases()); ;
                    databasesTask.Wait();

                    DatabaseEntries dbEntries = databasesTask.Result;
                    // A null result means the list request did not return HTTP 200. The list is
                    // then left as it was, but the logout below still runs.
                    if (dbEntries != null)
                    {
                        checkedListBoxControl1.Items.Clear();
                        foreach (Database db in dbEntries.databases)
                        {
                            // The Database object is stored as the item's value, and UsedDatabases
                            // reads it back from there.
                            checkedListBoxControl1.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(db, db.name, CheckedFingerprints.Contains(db.fingerprint) ? CheckState.Checked : CheckState.Unchecked));
                        }
                    }
                    var logoutResultTask = System.Threading.Tasks.Task.Run(async ()
                     => await apiHelper.Logout());
                    logoutResultTask.Wait();
                }

            }
            catch (Exception ex)
            {
                // Errors from login, listing or logout are reported as an information message, and
                // the dialog still opens. Errors from the Task.Run calls arrive wrapped in an
                // AggregateException by Wait.
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, "Error getting databases", ex);
            }
        }

        // Getter for selected Databases
        public List<Database> UsedDatabases
        {
            get
            {
                // A new list is built on each read, in display order, and it is empty when nothing
                // is checked.
                List<Database> checkedDatabases = new List<Database>();
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControl1.CheckedItems)
                    checkedDatabases.Add(item.Value as Database);
                return checkedDatabases;
            }
        }
    }
}
