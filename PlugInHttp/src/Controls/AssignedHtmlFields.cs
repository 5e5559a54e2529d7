/*
 * Provides a grid control that edits a list of HtmlRowData through a five-column DataTable whose
 * column names come from the constants class. SetData loads the rows into the table, and the grid
 * shows and edits them through data binding. GetContentFromDataGrid turns the table back into
 * HtmlRowData and drops rows that have no field id. The DataTable property hands out the live
 * table, so callers can add rows to it directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PlugInHttp.DataObjects;

namespace PlugInHttp.Controls
{
	/// <summary>
	/// Names of the columns of the assigned fields table.
	/// </summary>
	public static class AssignedHtmlFieldsColumns
	{
		/// <summary>
		/// These names serve both as table column names and as the grid's DataPropertyName, so
		/// changing one here keeps both in step.
		/// </summary>
		public const string FieldId = "FieldId";
		public const string FieldType = "FieldType";
		public const string FieldContent = "FieldContent";
		public const string EmulateSetFocus = "EmulateSetFocus";
		public const string EmulateKeyboardInput = "EmulateKeyboardInput";
	}

	/// <summary>
	/// Table of the page fields assigned to a connection: id, kind, content and how they are filled.
	/// </summary>
	public class AssignedHtmlFields : UserControl
	{
		private readonly DataGridView dataGridView;
		private readonly DataTable m_DataTable = new DataTable("AssignedHtmlFields");

		public AssignedHtmlFields()
		{
			m_DataTable.Columns.Add(AssignedHtmlFieldsColumns.FieldId, typeof(string));
			m_DataTable.Columns.Add(AssignedHtmlFieldsColumns.FieldType, typeof(HtmlRowType));
			m_DataTable.Columns.Add(AssignedHtmlFieldsColumns.FieldContent, typeof(string));
			m_DataTable.Columns.Add(AssignedHtmlFieldsColumns.EmulateSetFocus, typeof(bool));
			m_DataTable.Columns.Add(AssignedHtmlFieldsColumns.EmulateKeyboardInput, typeof(bool));
			// Only the two string columns may be null. The enum and bool columns are required and
			// get defaults below, which lets GetContentFromDataGrid cast them without null checks.
			foreach (DataColumn column in m_DataTable.Columns)
			{
				column.AllowDBNull = column.DataType != typeof(bool) && column.DataType != typeof(HtmlRowType);
			}
			m_DataTable.Columns[AssignedHtmlFieldsColumns.FieldType].DefaultValue = HtmlRowType.Input;
			m_DataTable.Columns[AssignedHtmlFieldsColumns.EmulateSetFocus].DefaultValue = false;
			m_DataTable.Columns[AssignedHtmlFieldsColumns.EmulateKeyboardInput].DefaultValue = false;

			// AutoGenerateColumns is off, so only the five columns declared below appear, each
			// bound to its table column by name.
			dataGridView = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = AssignedHtmlFieldsColumns.FieldId, HeaderText = "Id" });
			// The combo lists every HtmlRowType value. ValueType makes the cell hold the enum
			// rather than its text, matching the typed column.
			dataGridView.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = AssignedHtmlFieldsColumns.FieldType, HeaderText = "Type", DataSource = Enum.GetValues(typeof(HtmlRowType)), ValueType = typeof(HtmlRowType) });
			dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = AssignedHtmlFieldsColumns.FieldContent, HeaderText = "Content" });
			dataGridView.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = AssignedHtmlFieldsColumns.EmulateSetFocus, HeaderText = "Focus" });
			dataGridView.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = AssignedHtmlFieldsColumns.EmulateKeyboardInput, HeaderText = "Keyboard" });
			dataGridView.DataSource = m_DataTable;
			Controls.Add(dataGridView);
		}

		public DataTable DataTable
		{
			get { return m_DataTable; }
		}

		/// <summary>
		/// Write-only. Setting it to true also hides the new-row line and blocks row deletion.
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				dataGridView.ReadOnly = value;
				dataGridView.AllowUserToAddRows = !value;
				dataGridView.AllowUserToDeleteRows = !value;
			}
		}

		public void SetData(List<HtmlRowData> rows)
		{
			// The existing rows are cleared first, so a null list leaves the table empty.
			m_DataTable.Rows.Clear();
			if (rows == null)
			{
				return;
			}
			foreach (HtmlRowData row in rows)
			{
				// Values are given in the column order declared in the constructor.
				m_DataTable.Rows.Add(row.FieldId, row.FieldType, row.FieldContent, row.EmulateSetFocus, row.EmulateKeyboardInput);
			}
		}

		/// <summary>
		/// The rows of the table that name a field.
		/// </summary>
		public List<HtmlRowData> GetContentFromDataGrid()
		{
			// Commits a cell that is still being edited, so its value is in the table before it is
			// read.
			dataGridView.EndEdit();
			List<HtmlRowData> rows = new List<HtmlRowData>();
			foreach (DataRow row in m_DataTable.Rows)
			{
				// Deleted rows are skipped because reading their values throws. Rows with a null
				// or empty id are also dropped; for example, a row with only content typed in is
				// lost.
				if (row.RowState == DataRowState.Deleted || row.IsNull(AssignedHtmlFieldsColumns.FieldId) || (string)row[AssignedHtmlFieldsColumns.FieldId] == string.Empty)
				{
					continue;
				}
				// A null content becomes an empty string. The other casts rely on those columns
				// being non-null.
				rows.Add(new HtmlRowData
				{
					FieldId = (string)row[AssignedHtmlFieldsColumns.FieldId],
					FieldType = (HtmlRowType)row[AssignedHtmlFieldsColumns.FieldType],
					FieldContent = row.IsNull(AssignedHtmlFieldsColumns.FieldContent) ? string.Empty : (string)row[AssignedHtmlFieldsColumns.FieldContent],
					EmulateSetFocus = (bool)row[AssignedHtmlFieldsColumns.EmulateSetFocus],
					EmulateKeyboardInput = (bool)row[AssignedHtmlFieldsColumns.EmulateKeyboardInput]
				});
			}
			return rows;
		}
	}
}
