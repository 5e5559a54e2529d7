/*
 * Shows the session's status messages from MessagesAccessor in a read-only grid, with a button bar
 * for details, copying and clearing. RefreshList rebuilds a DataTable from the message store each
 * time, puts the last stored message first, and keeps each MessageData object in a hidden Data
 * column. FocusedMessage reads that column back. Both the details box and the copy button use
 * GetMessageText to turn a message into multi-line text.
 */
namespace CloudAdminUI.DockControls
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    using CloudAdminAPI.Access;
    using CloudAdminAPI.DataObjects;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Panel "messages": the status messages of this session (MessagesAccessor), newest first, with
    /// their details, to copy or clear.
    /// </summary>
    public class MessagesControl : XtraUserControl
    {
        private readonly GridControl gridControl;
        private readonly GridView gridView;

        public MessagesControl()
        {
            this.gridView = new GridView();
            // Editing is off, so a double-click is free to open the details box.
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.DoubleClick += (s, e) => this.ShowDetails();
            this.gridControl = new GridControl { Dock = DockStyle.Fill };
            this.gridControl.MainView = this.gridView;
            this.gridView.GridControl = this.gridControl;

            this.AddColumn("Timestamp", Properties.Resources.Logs_ColumnTimestamp, 130);
            this.AddColumn("Type", Properties.Resources.ErrorLog_ColumnType, 80);
            this.AddColumn("Message", Properties.Resources.MessagesLog_ColumnMessage, 400);

            SimpleButton buttonDetails = new SimpleButton { Text = Properties.Resources.MessagesLog_Details, AutoSize = true };
            buttonDetails.Click += (s, e) => this.ShowDetails();
            SimpleButton buttonCopy = new SimpleButton { Text = Properties.Resources.MessagesLog_Copy, AutoSize = true };
            buttonCopy.Click += this.ButtonCopy_Click;
            SimpleButton buttonClear = new SimpleButton { Text = Properties.Resources.MessagesLog_Clear, AutoSize = true };
            // Clearing empties the shared store, not just the grid, then reloads the now empty
            // list.
            buttonClear.Click += (s, e) =>
            {
                MessagesAccessor.Messages.ClearAllMessages();
                this.RefreshList();
            };

            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            flow.Controls.Add(buttonDetails);
            flow.Controls.Add(buttonCopy);
            flow.Controls.Add(buttonClear);

            this.Controls.Add(this.gridControl);
            // The grid is added before the button bar, so the bar docks to the top first and the
            // grid fills what remains.
            this.Controls.Add(flow);

            this.RefreshList();
        }

        private void AddColumn(string fieldName, string caption, int width)
        {
            // VisibleIndex is the column count before adding, so columns appear left to right in
            // the order they are added: 0, 1, 2.
            this.gridView.Columns.Add(new GridColumn { FieldName = fieldName, Caption = caption, Visible = true, VisibleIndex = this.gridView.Columns.Count, Width = width });
        }

        /// <summary>
        /// Reloads the messages; the row holds the message itself in its "Data" column.
        /// </summary>
        public void RefreshList()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Timestamp", typeof(DateTime));
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("Message", typeof(string));
            table.Columns.Add("Data", typeof(MessageData));

            var messages = MessagesAccessor.Messages.GetAllMessages();
            // Walking from the last index down to 0 puts the last stored message in the first row.
            for (int i = messages.Count - 1; i >= 0; i--)
            {
                MessageData message = messages[i];
                // Header and text are joined only when both exist: header Sync and text done give
                // "Sync: done". When one of them is empty, the other is shown alone.
                string text = string.IsNullOrEmpty(message.Header) ? message.Text : (string.IsNullOrEmpty(message.Text) ? message.Header : message.Header + ": " + message.Text);
                table.Rows.Add(message.Timestamp, message.Type.ToString(), text, message);
            }

            this.gridControl.DataSource = table;
        }

        private static string GetMessageText(MessageData message)
        {
            StringBuilder text = new StringBuilder();
            // The first line is always timestamp and type. Header, text, details and exception
            // follow, each on its own line and only when present.
            text.AppendLine(message.Timestamp + " " + message.Type);
            if (!string.IsNullOrEmpty(message.Header))
            {
                text.AppendLine(message.Header);
            }
            if (!string.IsNullOrEmpty(message.Text))
            {
                text.AppendLine(message.Text);
            }
            if (!string.IsNullOrEmpty(message.Details))
            {
                text.AppendLine(message.Details);
            }
            if (message.Exception != null)
            {
                // Exception.ToString includes the exception type, message and stack trace.
                text.AppendLine(message.Exception.ToString());
            }
            return text.ToString();
        }

        private MessageData FocusedMessage
        {
            get
            {
                DataRow row = this.gridView.GetFocusedDataRow();
                // Returns null when no row is focused or the row carries no MessageData.
                return row != null ? row["Data"] as MessageData : null;
            }
        }

        private void ShowDetails()
        {
            MessageData message = this.FocusedMessage;
            if (message != null)
            {
                XtraMessageBox.Show(this, GetMessageText(message), Properties.Resources.MessagesLog_Details, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Copies the chosen message, or all messages when none is chosen, to the clipboard.
        /// </summary>
        private void ButtonCopy_Click(object sender, EventArgs e)
        {
            StringBuilder text = new StringBuilder();
            MessageData focused = this.FocusedMessage;
            if (focused != null)
            {
                text.Append(GetMessageText(focused));
            }
            else
            {
                // With no row focused, every message is copied in stored order, not the reversed
                // grid order. AppendLine after each block that already ends in a newline leaves a
                // blank line between messages.
                foreach (MessageData message in MessagesAccessor.Messages.GetAllMessages())
                {
                    text.AppendLine(GetMessageText(message));
                }
            }

            // Clipboard.SetText rejects an empty string, so nothing is copied when the store holds
            // no messages.
            if (text.Length > 0)
            {
                Clipboard.SetText(text.ToString());
            }
        }
    }
}
