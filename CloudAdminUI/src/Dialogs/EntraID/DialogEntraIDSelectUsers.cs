/*
 * Lets the user pick Entra ID users and groups. When the dialog is first shown, it signs in
 * through the browser with the tenant and client ids from the environment's Entra ID settings,
 * reads every page of users and groups from Microsoft Graph, and fills two checked lists side by
 * side. The fetched objects are kept in two lists in the same order as the list items, so
 * SelectedEntries can map each checked index back to its object. Callers read SelectedEntries
 * after ShowDialog returns; before the dialog has been shown it gives an empty list.
 */
namespace CloudAdminUI.Dialogs.EntraID
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Azure.Identity;

    using CloudAdminAPI.Access;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.DataObjects;

    using DevExpress.XtraEditors;

    using Microsoft.Graph;
    using Microsoft.Graph.Models;

    /// <summary>
    /// Lists the users and groups of the Entra ID tenant set in the environment's Entra ID settings
    /// (the user signs in interactively) and returns the checked ones.
    /// </summary>
    public class DialogEntraIDSelectUsers : XtraForm
    {
        /// <summary>
        /// Graph permissions requested at sign-in: read access to all users and all groups, which
        /// the two list queries below need.
        /// </summary>
        private static readonly string[] Scopes = { "User.Read.All", "Group.Read.All" };

        private readonly CheckedListBoxControl checkedListUsers;
        private readonly CheckedListBoxControl checkedListGroups;
        /// <summary>
        /// Kept parallel to checkedListUsers.Items: entry i here is the user shown as item i, and
        /// SelectedEntries relies on that. Filled only in the Shown handler, as is m_Groups for the
        /// group list.
        /// </summary>
        private readonly List<User> m_Users = new List<User>();
        private readonly List<Group> m_Groups = new List<Group>();

        public DialogEntraIDSelectUsers()
        {
            this.Text = Properties.Resources.EntraSelectUsers_Title;

            this.checkedListUsers = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };
            this.checkedListGroups = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.Controls.Add(new LabelControl { Text = Properties.Resources.EntraSelectUsers_Users }, 0, 0);
            table.Controls.Add(new LabelControl { Text = Properties.Resources.EntraSelectUsers_Groups }, 1, 0);
            table.Controls.Add(this.checkedListUsers, 0, 1);
            table.Controls.Add(this.checkedListGroups, 1, 1);

            SimpleButton simpleButtonOK = new SimpleButton { Text = CloudAdminResources.Resources.ButtonOK, DialogResult = DialogResult.OK };
            SimpleButton simpleButtonCancel = new SimpleButton { Text = CloudAdminResources.Resources.ButtonCancel, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            panelButtons.Controls.Add(simpleButtonCancel);
            panelButtons.Controls.Add(simpleButtonOK);

            this.Controls.Add(table);
            this.Controls.Add(panelButtons);
            this.AcceptButton = simpleButtonOK;
            this.CancelButton = simpleButtonCancel;
            this.ClientSize = new Size(720, 460);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            // Loading is hooked to Shown rather than run in the constructor, so the empty dialog
            // is already on screen while the browser sign-in and the Graph queries run.
            this.Shown += this.DialogEntraIDSelectUsers_Shown;
        }

        /// <summary>
        /// The checked entries: Microsoft.Graph.Models.User and Microsoft.Graph.Models.Group objects.
        /// </summary>
        public List<object> SelectedEntries
        {
            get
            {
                List<object> entries = new List<object>();
                // Users are collected first, then groups, so the returned list holds all checked
                // users before any checked group.
                for (int i = 0; i < m_Users.Count; i++)
                {
                    if (this.checkedListUsers.GetItemChecked(i))
                    {
                        entries.Add(m_Users[i]);
                    }
                }
                for (int i = 0; i < m_Groups.Count; i++)
                {
                    if (this.checkedListGroups.GetItemChecked(i))
                    {
                        entries.Add(m_Groups[i]);
                    }
                }
                return entries;
            }
        }

        /// <summary>
        /// Reads all users and groups (every result page) once the dialog is on screen.
        /// </summary>
        private void DialogEntraIDSelectUsers_Shown(object sender, EventArgs e)
        {
            // The wait cursor covers the sign-in and all paging; the finally block restores it
            // even when a query throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                EntraIdAppSettings app = ConfigDataAccessor.EntraIdSettings.AppSettings;
                // The credential and client are created each time the dialog is shown and are not
                // kept in fields.
                InteractiveBrowserCredential credential = new InteractiveBrowserCredential(new InteractiveBrowserCredentialOptions
                {
                    TenantId = app.TenantId,
                    ClientId = app.ClientId,
                    RedirectUri = new Uri("http://localhost")
                });
                GraphServiceClient client = new GraphServiceClient(credential, Scopes);

                // Only the three properties the list shows are requested. Top asks for at most 999
                // users per page, so 2,500 users come back in pages of 999, 999 and 502.
                UserCollectionResponse users = client.Users.GetAsync(rc =>
                {
                    rc.QueryParameters.Select = new[] { "id", "displayName", "userPrincipalName" };
                    rc.QueryParameters.Top = 999;
                }).GetAwaiter().GetResult();
                // Follows OdataNextLink until a page has none, appending each page's Value, so
                // m_Users ends up with every user in server order.
                while (users != null)
                {
                    m_Users.AddRange(users.Value);
                    users = users.OdataNextLink == null ? null : client.Users.WithUrl(users.OdataNextLink).GetAsync().GetAwaiter().GetResult();
                }

                // Groups are paged the same way; their description is selected because it is shown
                // next to the name.
                GroupCollectionResponse groups = client.Groups.GetAsync(rc =>
                {
                    rc.QueryParameters.Select = new[] { "id", "displayName", "description" };
                    rc.QueryParameters.Top = 999;
                }).GetAwaiter().GetResult();
                while (groups != null)
                {
                    m_Groups.AddRange(groups.Value);
                    groups = groups.OdataNextLink == null ? null : client.Groups.WithUrl(groups.OdataNextLink).GetAsync().GetAwaiter().GetResult();
                }

                // Items are added only after all pages of both queries have been read, so a query
                // that fails leaves both checked lists without items.
                foreach (User user in m_Users)
                {
                    this.checkedListUsers.Items.Add(user.DisplayName + " (" + user.UserPrincipalName + ")");
                }
                foreach (Group group in m_Groups)
                {
                    // A group with no description shows only its name; otherwise name and
                    // description are joined, as in "Sales - EU team".
                    this.checkedListGroups.Items.Add(string.IsNullOrEmpty(group.Description) ? group.DisplayName : group.DisplayName + " - " + group.Description);
                }
            }
            catch (Exception ex)
            {
                // Any failure of the sign-in or of a query is reported through the message service
                // with this dialog as owner; the dialog stays open.
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.EntraSelectUsers_Title, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
