/*
 * Offers the accounts of the local computer for picking and collects the chosen ones in a second
 * list. OnLoad reads all accounts once into m_Accounts. FillAvailable then rebuilds the left list
 * from that cache whenever the search text changes, keeping only accounts that pass IsOffered and
 * contain the search text. The > button or a double click copies selected entries to the right
 * list, and < removes them. The caller reads the right list through ListViewSelectedItems after
 * OK. Entries are always copies, so the cache and the two lists never share an item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>
    /// Picks users and groups. There is no directory here (LDAP/AD stand-in): the accounts of the
    /// local computer are offered, read from /etc/passwd and /etc/group (SIDs S-1-22-1-uid and
    /// S-1-22-2-gid, as Samba maps them) or, where those do not exist, the Windows account of
    /// the current user and its groups. LdapSearchFilter narrows the list by its objectClass
    /// terms (group, user/person).
    /// </summary>
    public class DialogUsersAndGroups : XtraForm
    {
        private readonly ADBrowseType m_BrowseType;
        private readonly bool m_MultiSelect;
        private readonly SecurityObjectDisplayType m_DisplayType;
        private readonly TextEdit m_Search = new TextEdit();
        private readonly ListView m_Available = new ListView();
        private readonly ListView m_Selected = new ListView();
        private readonly SimpleButton m_ButtonAdd = new SimpleButton();
        private readonly SimpleButton m_ButtonRemove = new SimpleButton();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();
        /// <summary>
        /// Null until OnLoad; FillAvailable returns early before then, so TextChanged events raised
        /// before loading leave the list empty.
        /// </summary>
        private List<SecurityListViewItem> m_Accounts;

        public DialogUsersAndGroups(ADBrowseType browseType, bool multiSelect, SecurityObjectDisplayType displayType)
        {
            m_BrowseType = browseType;
            m_MultiSelect = multiSelect;
            m_DisplayType = displayType;

            Text = browseType == ADBrowseType.Group ? "Select groups" : browseType == ADBrowseType.User ? "Select users" : "Select users and groups";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(560, 380);

            m_Search.SetBounds(12, 12, 250, 20);
            m_Search.TextChanged += (s, e) => FillAvailable();
            Controls.Add(m_Search);

            SetupList(m_Available, new Rectangle(12, 40, 250, 290));
            // Follows multiSelect, so in single mode only one row on the left can be selected and
            // moved across.
            m_Available.MultiSelect = multiSelect;
            m_Available.DoubleClick += (s, e) => AddSelected();
            SetupList(m_Selected, new Rectangle(298, 40, 250, 290));
            Controls.Add(m_Available);
            Controls.Add(m_Selected);

            m_ButtonAdd.Text = ">";
            m_ButtonAdd.SetBounds(268, 150, 24, 23);
            m_ButtonAdd.Click += (s, e) => AddSelected();
            m_ButtonRemove.Text = "<";
            m_ButtonRemove.SetBounds(268, 180, 24, 23);
            m_ButtonRemove.Click += (s, e) => RemoveSelected();
            Controls.Add(m_ButtonAdd);
            Controls.Add(m_ButtonRemove);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.DialogResult = DialogResult.OK;
            m_ButtonOK.SetBounds(392, 345, 75, 23);
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.SetBounds(473, 345, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = m_ButtonCancel;
        }

        /// <summary>LDAP filter of the accounts to offer; only its objectClass terms are used here.</summary>
        public string LdapSearchFilter { get; set; } = string.Empty;

        /// <summary>The chosen accounts (SecurityListViewItem).</summary>
        public ListView ListViewSelectedItems
        {
            get { return m_Selected; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reads the accounts once per load; searching afterwards filters this cache and does
            // not read the files again.
            m_Accounts = ReadLocalAccounts();
            FillAvailable();
        }

        private static void SetupList(ListView list, Rectangle bounds)
        {
            list.Bounds = bounds;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.Columns.Add("Name", 150);
            list.Columns.Add("Domain", 90);
        }

        private void FillAvailable()
        {
            if (m_Accounts == null)
                return;
            m_Available.BeginUpdate();
            m_Available.Items.Clear();
            foreach (SecurityListViewItem account in m_Accounts)
            {
                // IndexOf with an empty search text returns 0, so an empty box shows every offered
                // account. The match is case-insensitive and may fall anywhere in DisplayName.
                if (IsOffered(account) && account.DisplayName.IndexOf(m_Search.Text ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0)
                    m_Available.Items.Add(Copy(account));
            }
            m_Available.EndUpdate();
        }

        /// <summary>
        /// Decides from browse type, display type and filter together. Users are offered unless
        /// only groups are browsed or the display type is ospsBuiltInObject. Groups are offered
        /// unless only users are browsed, and only for UsersAndGroups or ospsBuiltInObject. The
        /// filter can only narrow this. With browse type User, display UsersAndGroups and the
        /// filter "(objectClass=group)", the filter turns users off and groups is already off, so
        /// nothing is offered.
        /// </summary>
        private bool IsOffered(SecurityListViewItem account)
        {
            bool users = m_BrowseType != ADBrowseType.Group && m_DisplayType != SecurityObjectDisplayType.ospsBuiltInObject;
            bool groups = m_BrowseType != ADBrowseType.User && (m_DisplayType == SecurityObjectDisplayType.UsersAndGroups || m_DisplayType == SecurityObjectDisplayType.ospsBuiltInObject);
            // Only objectClass=word terms are read. Other attributes and the &, | and ! structure
            // around them are ignored, and a filter without such terms leaves both flags
            // unchanged.
            MatchCollection classes = Regex.Matches(LdapSearchFilter ?? string.Empty, @"objectClass=(\w+)", RegexOptions.IgnoreCase);
            if (classes.Count > 0)
            {
                bool filterUsers = false, filterGroups = false;
                foreach (Match match in classes)
                {
                    string objectClass = match.Groups[1].Value.ToLowerInvariant();
                    filterUsers |= objectClass == "user" || objectClass == "person";
                    filterGroups |= objectClass == "group";
                }
                users &= filterUsers;
                groups &= filterGroups;
            }
            return account.IsGroup ? groups : users;
        }

        private void AddSelected()
        {
            foreach (SecurityListViewItem item in m_Available.SelectedItems)
            {
                // In single mode the right list is emptied before each add, so it holds at most
                // the last entry moved.
                if (!m_MultiSelect)
                    m_Selected.Items.Clear();
                // Entries already on the right are looked up by their Name key and are not added
                // twice.
                if (m_Selected.Items.ContainsKey(item.Name))
                    continue;
                m_Selected.Items.Add(Copy(item));
            }
        }

        /// <summary>A new item with the same account (an item can be in one list only).</summary>
        private static SecurityListViewItem Copy(SecurityListViewItem item)
        {
            return new SecurityListViewItem(item.DisplayName, item.Domain, item.Sid)
            {
                IsGroup = item.IsGroup,
                Description = item.Description,
                DistinguishedName = item.DistinguishedName,
                DnsHostName = item.DnsHostName
            };
        }

        private void RemoveSelected()
        {
            foreach (ListViewItem item in m_Selected.SelectedItems)
            {
                item.Remove();
            }
        }

        /// <summary>The accounts of this computer.</summary>
        private static List<SecurityListViewItem> ReadLocalAccounts()
        {
            List<SecurityListViewItem> accounts = new List<SecurityListViewItem>();
            string domain = Environment.MachineName;
            // The presence of /etc/passwd selects the Unix source. /etc/group is then read too if
            // it exists, and the Windows identity is not consulted.
            if (File.Exists("/etc/passwd"))
            {
                ReadAccountFile("/etc/passwd", domain, "S-1-22-1-", false, accounts);
                ReadAccountFile("/etc/group", domain, "S-1-22-2-", true, accounts);
                return accounts;
            }
            // Otherwise only the current Windows user and the groups of its identity are offered,
            // not every account of the computer.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            accounts.Add(CreateAccount(identity.Name, identity.User != null ? identity.User.Value : string.Empty, false));
            if (identity.Groups != null)
            {
                foreach (IdentityReference group in identity.Groups)
                {
                    try
                    {
                        string name = group.Translate(typeof(NTAccount)).Value;
                        accounts.Add(CreateAccount(name, group.Value, true));
                    }
                    catch (IdentityNotMappedException)
                    {
                        // a group without a name (e.g. a logon SID) cannot be picked by name
                    }
                }
            }
            return accounts;
        }

        private static void ReadAccountFile(string path, string domain, string sidPrefix, bool isGroup, List<SecurityListViewItem> accounts)
        {
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(':');
                // Lines with fewer than three colon-separated fields, and comment lines, are
                // skipped. The passwd line "backup:x:34:34:backup:/var/backups:/usr/sbin/nologin"
                // gives the account MACHINE\backup with SID S-1-22-1-34. The group line
                // "sudo:x:27:" gives S-1-22-2-27.
                if (fields.Length < 3 || line.StartsWith("#"))
                    continue;
                SecurityListViewItem account = CreateAccount(domain + "\\" + fields[0], sidPrefix + fields[2], isGroup);
                // Only user lines carry a description: the part of the fifth field before its
                // first comma, which is empty when that field is empty.
                if (!isGroup && fields.Length > 4)
                    account.Description = fields[4].Split(',')[0];
                accounts.Add(account);
            }
        }

        private static SecurityListViewItem CreateAccount(string qualifiedName, string sid, bool isGroup)
        {
            // A backslash at index 0 does not count as a separator, so such a name keeps it and
            // gets the machine name as domain. "HOST\backup" as a user gives name backup, domain
            // HOST and distinguished name CN=backup,CN=Users,DC=HOST.
            int sep = qualifiedName.IndexOf('\\');
            string domain = sep > 0 ? qualifiedName.Substring(0, sep) : Environment.MachineName;
            string name = sep > 0 ? qualifiedName.Substring(sep + 1) : qualifiedName;
            return new SecurityListViewItem(name, domain, sid)
            {
                IsGroup = isGroup,
                DistinguishedName = "CN=" + name + ",CN=" + (isGroup ? "Groups" : "Users") + ",DC=" + domain
            };
        }
    }
}
