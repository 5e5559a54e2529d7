namespace CloudAdminUI.DockControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Common part of the log panels: a filter bar (time range, user, name) and a read-only grid
    /// with the entries of one log type, newest first. Embedded in the object overview the panel
    /// shows the entries of one item and has no filter bar.
    /// </summary>
    public abstract class LogControlBase : XtraUserControl
    {
        private readonly LogTypes m_LogType;
        private readonly bool m_IsObjectOverview;

        protected readonly GridControl gridControl;
        protected readonly GridView gridView;
        protected readonly PanelControl panelFilter;
        private readonly DateTimePicker dateFrom;
        private readonly DateTimePicker dateTo;
        private readonly TextEdit textEditUser;
        private readonly TextEdit textEditName;
        private readonly LabelControl labelWarning;

        /// <summary>
        /// Guid.Empty: the entries of all items.
        /// </summary>
        protected Guid m_ItemId = Guid.Empty;

        protected LogControlBase(LogTypes logType, bool isObjectOverview)
        {
            m_LogType = logType;
            m_IsObjectOverview = isObjectOverview;

            this.gridView = new GridView();
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridControl = new GridControl { Dock = DockStyle.Fill };
            this.gridControl.MainView = this.gridView;
            this.gridView.GridControl = this.gridControl;

            this.dateFrom = new DateTimePicker { ShowCheckBox = true, Checked = false, Width = 150, Format = DateTimePickerFormat.Short };
            this.dateTo = new DateTimePicker { ShowCheckBox = true, Checked = false, Width = 150, Format = DateTimePickerFormat.Short };
            this.textEditUser = new TextEdit { Width = 120 };
            this.textEditName = new TextEdit { Width = 120 };
            SimpleButton buttonRefresh = new SimpleButton { Text = Properties.Resources.Logs_Refresh, AutoSize = true };
            buttonRefresh.Click += (s, e) => this.RefreshData();

            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            flow.Controls.Add(new LabelControl { Text = Properties.Resources.Logs_From, Padding = new Padding(0, 6, 0, 0) });
            flow.Controls.Add(this.dateFrom);
            flow.Controls.Add(new LabelControl { Text = Properties.Resources.Logs_To, Padding = new Padding(0, 6, 0, 0) });
            flow.Controls.Add(this.dateTo);
            flow.Controls.Add(new LabelControl { Text = Properties.Resources.Logs_User, Padding = new Padding(0, 6, 0, 0) });
            flow.Controls.Add(this.textEditUser);
            flow.Controls.Add(new LabelControl { Text = Properties.Resources.Logs_ColumnItemName, Padding = new Padding(0, 6, 0, 0) });
            flow.Controls.Add(this.textEditName);
            flow.Controls.Add(buttonRefresh);
            this.panelFilter = new PanelControl { Dock = DockStyle.Top, Height = 34, Visible = !isObjectOverview };
            this.panelFilter.Controls.Add(flow);

            this.labelWarning = new LabelControl { Dock = DockStyle.Top, Text = Properties.Resources.Logs_WarningLogNotActivated, Visible = false, Padding = new Padding(4) };

            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.panelFilter);
        }

        /// <summary>
        /// Adds a grid column for a column of the log table.
        /// </summary>
        protected void AddColumn(string fieldName, string caption, int width)
        {
            GridColumn column = new GridColumn
            {
                FieldName = fieldName,
                Caption = caption,
                Visible = true,
                VisibleIndex = this.gridView.Columns.Count,
                Width = width
            };
            this.gridView.Columns.Add(column);
        }

        /// <summary>
        /// False when the settings switch this log off; the panel then says so.
        /// </summary>
        protected virtual bool LogActivated
        {
            get { return true; }
        }

        /// <summary>
        /// Turns the log entries into the table the grid shows.
        /// </summary>
        protected abstract DataTable GetDataTable(List<LogItem> logs, string username, string computer, string itemName);

        /// <summary>
        /// Reloads the entries with the current filter (all items, or the item set last).
        /// </summary>
        public void RefreshData()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.labelWarning.Visible = !this.LogActivated;

                // DateTime.MaxValue leaves that end of the range open.
                DateTime from = !m_IsObjectOverview && this.dateFrom.Checked ? this.dateFrom.Value.Date : DateTime.MaxValue;
                DateTime to = !m_IsObjectOverview && this.dateTo.Checked ? this.dateTo.Value.Date.AddDays(1) : DateTime.MaxValue;
                string user = m_IsObjectOverview ? string.Empty : this.textEditUser.Text;
                string name = m_IsObjectOverview ? string.Empty : this.textEditName.Text;

                List<LogItem> logs = DataAccessor.LogsGet(m_LogType, m_ItemId, from, to, name, user, string.Empty);
                logs.Sort();
                this.gridControl.DataSource = this.GetDataTable(logs, user, string.Empty, name);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the entries of one item.
        /// </summary>
        public void RefreshData(Guid itemId)
        {
            m_ItemId = itemId;
            this.RefreshData();
        }

        /// <summary>
        /// Empties the list (no item chosen).
        /// </summary>
        public virtual void ClearData()
        {
            m_ItemId = Guid.Empty;
            this.gridControl.DataSource = null;
        }
    }
}
