using System.Collections.Generic;
using System.Data;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;

namespace PlugInHttp.Helper
{
	/// <summary>
	/// Puts the log-in fields read from a page into the table of assigned fields.
	/// </summary>
	public class ParseDocHelper
	{
		/// <summary>
		/// The ids of the input fields in the table (those a new reading replaces).
		/// </summary>
		public List<string> ReadFieldIdsFromList(DataTable table)
		{
			List<string> ids = new List<string>();
			foreach (DataRow row in table.Rows)
			{
				if ((HtmlRowType)row[AssignedHtmlFieldsColumns.FieldType] == HtmlRowType.Input)
				{
					ids.Add((string)row[AssignedHtmlFieldsColumns.FieldId]);
				}
			}
			return ids;
		}

		/// <summary>
		/// Replaces the listed input fields by the fields read from the page, a user name field
		/// filled with %Username% and a password field with %Password%, and adds the
		/// submit button when the table has none with that id.
		/// </summary>
		public void FillDataGridWithFieldNames(DataTable table, List<string> fields, string submitButton, List<string> fillableFieldsToDelete)
		{
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				if (fillableFieldsToDelete.Contains((string)table.Rows[i][AssignedHtmlFieldsColumns.FieldId]) && (HtmlRowType)table.Rows[i][AssignedHtmlFieldsColumns.FieldType] == HtmlRowType.Input)
				{
					table.Rows.RemoveAt(i);
				}
			}

			if (fields != null)
			{
				foreach (string field in fields)
				{
					if (string.IsNullOrEmpty(field))
					{
						continue;
					}
					string lower = field.ToLower();
					string content = lower.Contains("pass") || lower.Contains("pwd") ? "%Password%" : "%Username%";
					table.Rows.Add(field, HtmlRowType.Input, content, false, false);
				}
			}

			if (!string.IsNullOrEmpty(submitButton) && table.Select(AssignedHtmlFieldsColumns.FieldId + " = '" + submitButton.Replace("'", "''") + "'").Length == 0)
			{
				table.Rows.Add(submitButton, HtmlRowType.Button, string.Empty, false, false);
			}
		}
	}
}
