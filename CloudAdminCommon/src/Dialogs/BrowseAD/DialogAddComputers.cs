/*
 * Collects computer names typed one per line and turns each into a SecurityListViewItem whose
 * DnsHostName comes from a DNS lookup. The form shows only the text box and the buttons. The list
 * of results is kept off-screen, and the caller reads it through ListViewSelectedItems after OK.
 * Pressing OK rebuilds that list from the current text and closes the dialog.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>
    /// Chooses computers to import. There is no directory to list them from here (LDAP/AD
    /// stand-in): the names are typed, one per line; each becomes an item whose DNS host name
    /// is resolved where possible.
    /// </summary>
    public class DialogAddComputers : XtraForm
    {
        private readonly MemoEdit m_Names = new MemoEdit();
        /// <summary>
        /// Never placed on the form; it only carries the result, so its items need no columns or
        /// layout.
        /// </summary>
        private readonly ListView m_Selected = new ListView();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public DialogAddComputers(SecurityObjectDisplayType displayType)
        {
            Text = "Add computers";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 260);

            m_Names.SetBounds(12, 12, 336, 200);
            Controls.Add(m_Names);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.SetBounds(192, 225, 75, 23);
            m_ButtonOK.Click += ButtonOK_Click;
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.SetBounds(273, 225, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            CancelButton = m_ButtonCancel;
        }

        /// <summary>The chosen computers (SecurityListViewItem).</summary>
        public ListView ListViewSelectedItems
        {
            get { return m_Selected; }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Cleared first so that each OK rebuilds the result from the text instead of appending
            // to an earlier one.
            m_Selected.Items.Clear();
            // Splitting on both CR and LF with empty entries removed handles CRLF line ends:
            // "a\r\n\r\n b " gives "a" and " b ", which are trimmed to "a" and "b".
            foreach (string line in (m_Names.Text ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = line.Trim();
                // A line of spaces trims to empty and is skipped, as is a name whose key is
                // already in the list.
                if (name.Length == 0 || m_Selected.Items.ContainsKey(name))
                    continue;
                m_Selected.Items.Add(new SecurityListViewItem(name, string.Empty, string.Empty) { DnsHostName = ResolveHostName(name) });
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any lookup failure, such as an unknown name or no network, yields the typed name
        /// unchanged, so every line still becomes an item. On success a short name can come back
        /// fully qualified.
        /// </summary>
        private static string ResolveHostName(string name)
        {
            try
            {
                return Dns.GetHostEntry(name).HostName;
            }
            catch (Exception)
            {
                return name;
            }
        }
    }
}
