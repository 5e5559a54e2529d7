namespace CloudAdminUI.Dialogs
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using CloudAdminAPI.DataObjects;
    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;

    /// <summary>
    /// Lists the sessions of the last run that can be restored; the checked ones are restored, the
    /// unchecked ones are not restored again. Shown modeless: the caller waits for DialogResult.
    /// </summary>
    public class RestoreConnectionListDialog : CheckListDialogBase
    {
        private List<ConnStateParams> m_ConnectionList = new List<ConnStateParams>();
        private List<ConnStateParams> m_DoNotRestoreList = new List<ConnStateParams>();

        public RestoreConnectionListDialog()
            : base(Properties.Resources.RestoreConnectionListTitle, Properties.Resources.RestoreConnectionListInfo)
        {
            // The choice is kept on OK, so it can still be read after the caller closed the dialog.
            this.simpleButtonOK.Click += (s, e) =>
            {
                m_ConnectionList = this.GetValues<ConnStateParams>(true);
                m_DoNotRestoreList = this.GetValues<ConnStateParams>(false);
            };
            this.FormClosing += this.RestoreConnectionListDialog_FormClosing;
        }

        /// <summary>
        /// In: the sessions to offer (all checked). Out, after OK: the checked sessions.
        /// </summary>
        public List<ConnStateParams> ConnectionList
        {
            get
            {
                return m_ConnectionList;
            }
            set
            {
                m_ConnectionList = value;
                this.ClearEntries();
                foreach (ConnStateParams conn in value)
                {
                    IBaseItem item = DataAccessor.BaseItemGet(conn.ItemId);
                    string text = item != null ? item.Text : conn.QcServer;
                    this.AddEntry(conn, text + " (" + conn.Protocol + ")", true);
                }
            }
        }

        /// <summary>
        /// The sessions the user unchecked.
        /// </summary>
        public List<ConnStateParams> DoNotRestoreList
        {
            get { return m_DoNotRestoreList; }
        }

        /// <summary>
        /// Closing the window counts as Cancel; the caller closes the dialog once it has read the
        /// result.
        /// </summary>
        private void RestoreConnectionListDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.None)
            {
                e.Cancel = true;
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
