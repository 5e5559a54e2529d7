/*
 * Shows the logbook entries of one item in the object overview, with a bottom panel where the user
 * types a new note. RefreshData(itemId, itemText) must come first: it remembers the item text and
 * enables the add button, and ClearData disables the button again. Adding a note serializes it
 * into LogbookDetails XML, stores it as a logbook LogItem through DataAccessor, empties the text
 * box and reloads the list.
 */
namespace CloudAdminUI.DockControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using CloudAdminAPI.Interfaces;
    using CloudAdminAPI.Security;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.DataObjects;
    using CloudAdminCommon.Helper;

    using CommonHelper.Helper;

    using DevExpress.XtraEditors;

    /// <summary>
    /// The logbook of an item in the object overview: the notes users wrote about it, and a field
    /// to add a new note.
    /// </summary>
    public class ComputerLogControl : LogControlBase
    {
        private readonly MemoEdit memoEditLogText;
        private readonly SimpleButton simpleButtonAdd;
        /// <summary>
        /// Holds the item text from the last RefreshData call; it is written into the ItemName of
        /// every note added.
        /// </summary>
        private string m_ItemText = string.Empty;

        public ComputerLogControl()
            : base(LogTypes.Logbook, true)
        {
            this.AddColumn("Timestamp", Properties.Resources.Logbook_ColumnTimestamp, 130);
            this.AddColumn("Username", Properties.Resources.Logbook_ColumnUsername, 110);
            this.AddColumn("Details", Properties.Resources.Logbook_ColumnDetails, 400);

            this.memoEditLogText = new MemoEdit { Dock = DockStyle.Fill };
            // The button stays disabled until an item is shown, so a note cannot be added without
            // an item to attach it to.
            this.simpleButtonAdd = new SimpleButton { Text = Properties.Resources.Logbook_AddLog, Dock = DockStyle.Right, Width = 110, Enabled = false };
            this.simpleButtonAdd.Click += this.SimpleButtonAdd_Click;

            PanelControl panelAdd = new PanelControl { Dock = DockStyle.Bottom, Height = 60 };
            panelAdd.Controls.Add(this.memoEditLogText);
            // The memo is added before the button, so WinForms docks the button to the right edge
            // first and the memo fills the rest.
            panelAdd.Controls.Add(this.simpleButtonAdd);
            this.Controls.Add(panelAdd);
        }

        protected override DataTable GetDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            return new LogHelper().GetComputerLogDataTable(logs, username, computer);
        }

        /// <summary>
        /// Shows the logbook of the item; its text is stored with new notes.
        /// </summary>
        public void RefreshData(Guid itemId, string itemText)
        {
            m_ItemText = itemText;
            this.simpleButtonAdd.Enabled = true;
            this.RefreshData(itemId);
        }

        public override void ClearData()
        {
            base.ClearData();
            this.simpleButtonAdd.Enabled = false;
        }

        private void SimpleButtonAdd_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only text adds nothing.
            if (string.IsNullOrWhiteSpace(this.memoEditLogText.Text))
            {
                return;
            }

            ConsoleUser user = DataAccessor.User;
            LogItem item = new LogItem
            {
                LogType = LogTypes.Logbook,
                ItemId = m_ItemId,
                ItemName = m_ItemText,
                Username = string.IsNullOrEmpty(user.Domain) ? user.Username : user.Domain + "\\" + user.Username,
                Computername = Environment.MachineName,
                Details = SerializerFunctions.GetXmlStringForObject(typeof(LogbookDetails), new LogbookDetails { Details = this.memoEditLogText.Text })
            };
            DataAccessor.LogItemAdd(item);

            this.memoEditLogText.Text = string.Empty;
            // Reloads the list so the new note appears.
            this.RefreshData();
        }
    }
}
