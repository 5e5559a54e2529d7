/*
 * Base for list dialogs. A derived dialog adds columns with AddColumn and buttons with AddCommand,
 * fills the grid with rows whose "Data" column holds the shown object, and reads the focused one
 * back with FocusedObject. The grid can't be edited, the command buttons stack top-down in a
 * 150-wide panel on the right, and an optional info text sits above the grid.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// A dialog that lists objects in a read-only grid with command buttons on the right and a
    /// Close button. Each row keeps its object in the column "Data".
    /// </summary>
    public abstract class GridListDialogBase : XtraForm
    {
        /// <summary>
        /// Protected so derived dialogs can work with the grid and its view directly.
        /// </summary>
        protected readonly GridControl gridControl;
        protected readonly GridView gridView;
        private readonly FlowLayoutPanel panelCommands;

        protected GridListDialogBase(string title, string info)
        {
            this.Text = title;

            this.gridView = new GridView();
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridControl = new GridControl { Dock = DockStyle.Fill };
            // MainView and GridControl are set in both directions, linking the view and the
            // control to each other.
            this.gridControl.MainView = this.gridView;
            this.gridView.GridControl = this.gridControl;

            this.panelCommands = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 150, FlowDirection = FlowDirection.TopDown, Padding = new Padding(4) };
            SimpleButton simpleButtonClose = new SimpleButton { Text = CloudAdminResources.Resources.ButtonClose, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
            Panel panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            panelBottom.Controls.Add(simpleButtonClose);

            // The fill control goes in first, so the side, top and bottom controls added after it
            // claim their edges before the grid takes the rest.
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelCommands);
            if (!string.IsNullOrEmpty(info))
            {
                // The info label is added only for a non-empty text; vertical auto-size lets a
                // long text grow to as many lines as it needs.
                this.Controls.Add(new LabelControl { Text = info, Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.Vertical, Padding = new Padding(6) });
            }
            this.Controls.Add(panelBottom);

            this.CancelButton = simpleButtonClose;
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        protected void AddColumn(string fieldName, string caption, int width)
        {
            // VisibleIndex is the current column count, so columns show in the order they were
            // added: the first gets 0, the second 1.
            this.gridView.Columns.Add(new GridColumn { FieldName = fieldName, Caption = caption, Visible = true, VisibleIndex = this.gridView.Columns.Count, Width = width });
        }

        protected void AddCommand(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Width = 140 };
            button.Click += click;
            this.panelCommands.Controls.Add(button);
        }

        /// <summary>
        /// The object of the focused row, or null.
        /// </summary>
        protected T FocusedObject<T>() where T : class
        {
            // With no focused data row this gives null; the "as" cast also gives null when the
            // Data value is not a T.
            DataRow row = this.gridView.GetFocusedDataRow();
            return row != null ? row["Data"] as T : null;
        }
    }
}
