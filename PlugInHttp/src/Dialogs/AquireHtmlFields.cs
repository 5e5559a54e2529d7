/*
 * Dialog that fills the assigned-fields table from a browser showing a page, then saves the result
 * into the connection's HTTP properties. The table starts with the stored Arguments. One button
 * adds the focused element; another adds the log-in fields and submit button read from the page
 * through ParseDocHelper. Both buttons work with either the synchronous or the asynchronous
 * field-access interface, whichever the browser implements. Save writes the table back into the
 * properties object, stores it for the item and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CommonHelper.Helper;
using DevExpress.XtraEditors;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;
using PlugInHttp.Helper;
using PlugInHttp.Interfaces;

namespace PlugInHttp.Dialogs
{
	/// <summary>
	/// Picks the log-in fields of the page an open connection shows: the field with the focus or
	/// the user name, password and submit fields read from the page. Saving stores them as the
	/// connection's assigned fields.
	/// </summary>
	public class AquireHtmlFields : XtraForm
	{
		/// <summary>
		/// Must implement one of the two field-access interfaces for the field buttons to do
		/// anything.
		/// </summary>
		private readonly ICustomBrowser m_Browser;
		private readonly HttpConnectionProperties m_HttpProperties;
		private readonly Guid m_ItemId;
		private readonly AssignedHtmlFields m_AssignedHtmlFields = new AssignedHtmlFields { Dock = DockStyle.Fill };
		private readonly SimpleButton simpleButtonActiveField = new SimpleButton();
		private readonly SimpleButton simpleButtonParseDoc = new SimpleButton();
		private readonly SimpleButton simpleButtonSave = new SimpleButton();
		private readonly SimpleButton simpleButtonCancel = new SimpleButton();

		public AquireHtmlFields(ICustomBrowser browser, HttpConnectionProperties httpProperties, Guid itemId)
		{
			m_Browser = browser;
			m_HttpProperties = httpProperties;
			m_ItemId = itemId;

			Text = Properties.Resources.Connection_MenuExtension_AquireFields;
			Width = 640;
			Height = 360;
			simpleButtonActiveField.Text = Properties.Resources.Connection_MenuExtension_AquireFields;
			simpleButtonParseDoc.Text = Properties.Resources.Properties_ParseDoc;
			simpleButtonSave.Text = CloudAdminResources.Resources.ButtonSave;
			simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
			simpleButtonActiveField.Click += simpleButtonActiveField_Click;
			simpleButtonParseDoc.Click += simpleButtonParseDoc_Click;
			simpleButtonSave.Click += simpleButtonSave_Click;
			simpleButtonCancel.Click += (sender, e) => Close();

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			// With right-to-left flow, the first button added sits at the right edge, so Cancel
			// ends up rightmost and the focused-field button leftmost.
			foreach (SimpleButton button in new[] { simpleButtonCancel, simpleButtonSave, simpleButtonParseDoc, simpleButtonActiveField })
			{
				button.AutoSize = true;
				buttons.Controls.Add(button);
			}
			Controls.Add(m_AssignedHtmlFields);
			Controls.Add(buttons);

			// The dialog edits a table loaded from these arguments; the properties object itself
			// changes only on Save.
			m_AssignedHtmlFields.SetData(m_HttpProperties.Arguments);
		}

		/// <summary>
		/// Adds the field that has the focus on the page.
		/// </summary>
		private async void simpleButtonActiveField_Click(object sender, EventArgs e)
		{
			HtmlRowData field = null;
			// If the browser implements neither interface, field stays null and nothing is added.
			if (m_Browser is ICustomBrowserFieldAccess access)
			{
				field = access.GetActiveElement();
			}
			else if (m_Browser is ICustomBrowserFieldAccessAsync accessAsync)
			{
				field = await accessAsync.GetActiveElement();
			}
			// Fields without an id are dropped, the same rule GetContentFromDataGrid applies on
			// save.
			if (field != null && !string.IsNullOrEmpty(field.FieldId))
			{
				m_AssignedHtmlFields.DataTable.Rows.Add(field.FieldId, field.FieldType, field.FieldContent, field.EmulateSetFocus, field.EmulateKeyboardInput);
			}
		}

		/// <summary>
		/// Reads the user name, password and submit fields of the page.
		/// </summary>
		private async void simpleButtonParseDoc_Click(object sender, EventArgs e)
		{
			// Fields starts as an empty list, so a browser without field access passes an empty
			// list and a null submit button.
			HtmlDocumentData data = new HtmlDocumentData { Fields = new List<string>() };
			if (m_Browser is ICustomBrowserFieldAccess access)
			{
				data.SubmitButton = access.GetSubmitButtonFromDocument();
				data.Fields = access.GetUsernamePwdFieldsFromDocument();
			}
			else if (m_Browser is ICustomBrowserFieldAccessAsync accessAsync)
			{
				data.SubmitButton = await accessAsync.GetSubmitButtonFromDocument();
				data.Fields = await accessAsync.GetUsernamePwdFieldsFromDocument();
			}
			ParseDocHelper helper = new ParseDocHelper();
			// The ids already in the table are read first and passed to the helper together with
			// the page's fields.
			helper.FillDataGridWithFieldNames(m_AssignedHtmlFields.DataTable, data.Fields, data.SubmitButton, helper.ReadFieldIdsFromList(m_AssignedHtmlFields.DataTable));
		}

		/// <summary>
		/// Stores the fields as the connection's assigned fields.
		/// </summary>
		private void simpleButtonSave_Click(object sender, EventArgs e)
		{
			// The properties object passed in is changed in place, so the caller sees the new
			// Arguments even if the item no longer exists.
			m_HttpProperties.Arguments = m_AssignedHtmlFields.GetContentFromDataGrid();

			IBaseItem item = DataAccessor.BaseItemGet(m_ItemId);
			if (item != null)
			{
				// All the HTTP properties are serialized and saved under HTTP_General, not only
				// the fields. A missing item skips this save, but the dialog still closes with OK.
				DataAccessor.PropertiesSet(item, new PropertiesItemData
				{
					ItemId = m_ItemId,
					PropertiesId = NodeRolePropertyIds.HTTP_General,
					XmlData = SerializerFunctions.GetXmlStringForObject(typeof(HttpConnectionProperties), m_HttpProperties)
				});
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
