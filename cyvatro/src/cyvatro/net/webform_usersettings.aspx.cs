/*
 * Lets a session whose access is not read-only view, add, edit and delete rows of the UserSettings
 * table. Each row pairs a user name and role with a type and a comma-joined list of either server
 * network addresses (type 1) or module types (type 2). GetData loads the whole table into a paged
 * grid and, when a grid row is selected, pushes that row into the editor through ListClicked,
 * which calls FillList to rebuild the available and selected list boxes. The add and remove
 * buttons only move entries between list boxes on the page; nothing is saved until the insert or
 * edit handler joins the selected box into a comma string. Session["PageIndex"] carries the grid
 * page across postbacks, and the grid's DataSource exists only after GetData has run in the same
 * request.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace cyvatro.net
{
	/// <summary>
	/// Page code-behind whose grid template rows must hold a RadioButtonSelect radio and the labels
	/// LUserSettingsId, LUserName, LUserrole, LType and LUserrList, which the handlers look up by
	/// ID and cast without checks.
	/// </summary>
	public class TWebFormUserSettings : System.Web.UI.Page
	{
		/// <summary>
		/// Replaced by a fresh DataSet on every GetData call, so the schema built in
		/// InitializeComponent does not carry into the data the grid binds.
		/// </summary>
		protected System.Data.DataSet DataSetUserSettings;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Data.DataTable DataTable1;
		protected System.Data.DataColumn DataColumn1;
		protected System.Data.DataColumn DataColumn2;
		protected System.Data.DataColumn DataColumn3;
		protected System.Data.DataColumn DataColumn4;
		protected System.Data.DataColumn DataColumn5;
		protected System.Web.UI.WebControls.Panel PanelCenter;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected WebUserControlMainTop UserControl1;
		protected System.Web.UI.WebControls.Panel PanelUserSettings;
		protected System.Web.UI.WebControls.Button ButtonEditUserSettings;
		protected System.Web.UI.WebControls.Button ButtonDeleteUserSettings;
		protected System.Web.UI.WebControls.Button ButtonInsertUserSettings;
		protected System.Web.UI.WebControls.Label LabelFilter;
		protected System.Web.UI.WebControls.TextBox TextBoxUsername;
		protected System.Web.UI.WebControls.Label LabelUserrole;
		protected System.Web.UI.WebControls.DropDownList DropDownListUserrole;
		protected System.Web.UI.WebControls.RadioButton RadioButtonSelectBasedOnSystem;
		protected System.Web.UI.WebControls.RadioButton RadioButtonSelectBasedOnModule;
		protected System.Web.UI.WebControls.Label LabelDescription;
		protected System.Web.UI.WebControls.Panel PanelModules;
		protected System.Web.UI.WebControls.Label LabelModules;
		protected System.Web.UI.WebControls.Label LabelSelected;
		protected System.Web.UI.WebControls.ListBox ListBoxModules;
		protected System.Web.UI.WebControls.ListBox ListBoxSelectedModules;
		protected System.Web.UI.WebControls.Button ButtonAddOne;
		protected System.Web.UI.WebControls.Button ButtonAddAll;
		protected System.Web.UI.WebControls.Button ButtonRemoveOne;
		protected System.Web.UI.WebControls.Button ButtonRemoveAll;
		protected System.Web.UI.WebControls.Panel PanelSystems;
		protected System.Web.UI.WebControls.Label LabelSystems;
		protected System.Web.UI.WebControls.Label LabelSelectedSystems;
		protected System.Web.UI.WebControls.ListBox ListBoxServers;
		protected System.Web.UI.WebControls.ListBox ListBoxSelectedServers;
		protected System.Web.UI.WebControls.Button ButtonAddOneSystem;
		protected System.Web.UI.WebControls.Button ButtonAddAllSystems;
		protected System.Web.UI.WebControls.Button ButtonRemoveOneServer;
		protected System.Web.UI.WebControls.Button ButtonRemoveAllSystems;
		protected HitWaitControl.HitWaitBox HitWaitBox1;
		protected System.Web.UI.WebControls.DataGrid DataGridUsers;
		protected System.Web.UI.WebControls.Image ImageHelp;
		protected System.Web.UI.WebControls.Panel PanelSelectUser;
		protected System.Web.UI.WebControls.DropDownList DropDownListUser;

		/// <summary>
		/// Builds a DataSet holding one table named UserSettings with columns usettingsId,
		/// UserName, Userrole, Type and List, and wires the grid's ItemCreated and PageIndexChanged
		/// handlers. DataGridUsers must already exist when it runs. The dataset Locale is set to
		/// invariant culture and then to en-US, and the later value wins.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataSetUserSettings = new System.Data.DataSet();
			this.DataSetUserSettings.Locale = System.Globalization.CultureInfo.InvariantCulture;
			this.DataTable1 = new System.Data.DataTable();
			this.DataTable1.Locale = System.Globalization.CultureInfo.InvariantCulture;
			this.DataColumn1 = new System.Data.DataColumn();
			this.DataColumn2 = new System.Data.DataColumn();
			this.DataColumn3 = new System.Data.DataColumn();
			this.DataColumn4 = new System.Data.DataColumn();
			this.DataColumn5 = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.DataSetUserSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTable1)).BeginInit();
			this.DataGridUsers.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGridUsers_ItemCreated);
			this.DataGridUsers.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridUsers_PageIndexChanged);
			// 
			// DataSetUserSettings
			// 
			this.DataSetUserSettings.DataSetName = "NewDataSet";
			this.DataSetUserSettings.Locale = new System.Globalization.CultureInfo("en-US");
			this.DataSetUserSettings.Tables.AddRange(new System.Data.DataTable[] {
																					 this.DataTable1});
			// 
			// DataTable1
			// 
			this.DataTable1.Columns.AddRange(new System.Data.DataColumn[] {
																			  this.DataColumn1,
																			  this.DataColumn2,
																			  this.DataColumn3,
																			  this.DataColumn4,
																			  this.DataColumn5});
			this.DataTable1.TableName = "UserSettings";
			// 
			// DataColumn1
			// 
			this.DataColumn1.ColumnName = "usettingsId";
			// 
			// DataColumn2
			// 
			this.DataColumn2.ColumnName = "UserName";
			// 
			// DataColumn3
			// 
			this.DataColumn3.ColumnName = "Userrole";
			// 
			// DataColumn4
			// 
			this.DataColumn4.ColumnName = "Type";
			// 
			// DataColumn5
			// 
			this.DataColumn5.ColumnName = "List";
			((System.ComponentModel.ISupportInitialize)(this.DataSetUserSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTable1)).EndInit();

		}
		/// <summary>
		/// Runs on every request: it blocks read-only sessions and re-registers the style sheet
		/// script, and only on the first visit does it load the grid and the user picker; postbacks
		/// rely on view state and on the event handlers to reload data.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder stringCyvaTro = new StringBuilder();
			// The comparison is upper-cased with invariant culture, so read, Read and READ all
			// redirect.
			if (Session["Access"].ToString().ToUpper(System.Globalization.CultureInfo.InvariantCulture) == "READ")
			{
				// Response.Redirect with only a URL ends the response, so nothing below runs for
				// those sessions.
				Response.Redirect("../default.aspx"); 
			}
			unit_aspnetFunctions.ChangeStyleSheet(ref stringCyvaTro, unit_aspnetFunctions.GetApplicationSetting("StyleSheet"));
			ClientScript.RegisterStartupScript(GetType(), "changestylesheet", stringCyvaTro.ToString());

			if (!IsPostBack)
			{
				GetData();
				// Must follow GetData, because it reads the table from the grid's DataSource,
				// which GetData sets.
				FillDropDownListWithUsers();
			}

		}

		/// <summary>
		/// Fill a DropDownList with UserNames from Users
		/// </summary>
		private void FillDropDownListWithUsers()
		{
			DataRow dr;
			DropDownListUser.Items.Clear();
			// This placeholder sits at index 0; DropDownListUser_SelectedIndexChanged treats that
			// index as no user chosen and skips the lookup.
			DropDownListUser.Items.Add("Choose Username");
			DataSet ds = ((DataTable)this.DataGridUsers.DataSource).DataSet;
			// Adds one entry per row in table order, so a name stored on several rows appears
			// several times, and FindByText later picks the first.
			foreach (DataRow myDR in ds.Tables["UserSettings"].Rows)
			{
				dr = myDR;
				DropDownListUser.Items.Add(dr["UserName"].ToString());
			}
			return;
		}
		/// <summary>
		/// Reloads every UserSettings row and binds the grid on the page kept in
		/// Session["PageIndex"]. If the grid has a selected row, it checks that row's radio button
		/// and copies the row into the editor through ListClicked.
		/// </summary>
		protected void GetData()
		{
			DataGridItem MyDataGridItem;
			DataSetUserSettings = new DataSet("UserSettings");
			DataSetUserSettings.Locale = System.Globalization.CultureInfo.InvariantCulture;
			DatabaseContext myAspNetFunctions = new DatabaseContext(this.Application["ConnectionString"].ToString());

			this.ImageHelp.ToolTip = "Click for help info regarding this Page";

			myAspNetFunctions.DataAdapterUserSettings1.Fill(DataSetUserSettings, "UserSettings");
			this.DataGridUsers.DataSource = DataSetUserSettings.Tables["UserSettings"];

			// The page size is reset to 15 on each call, and the insert and dropdown handlers
			// divide row numbers by it: for example, row 37 gives page 37 / 15 = 2 and in-page row
			// 37 % 15 = 7.
			DataGridUsers.PageSize = 15;
			//Fix a bug with the data grid when you go from one page to the next
			try 
			{
				// A missing or non-numeric session value, or a page index the grid rejects while
				// binding, throws here, and the catch falls back to page 0.
				DataGridUsers.CurrentPageIndex = int.Parse(Session["PageIndex"].ToString());
				DataGridUsers.DataBind();
			}
			catch
			{
				DataGridUsers.CurrentPageIndex = 0;
				DataGridUsers.DataBind();
			}
			
			DataGridUsers.DataBind();
		
			try
			{			
				// SelectedIndex is relative to the current page, so it picks a row on the page
				// just bound, not a row number in the whole table.
				MyDataGridItem = DataGridUsers.SelectedItem;
				if (MyDataGridItem != null)
				{
					System.Web.UI.WebControls.RadioButton myRadioButton;
					myRadioButton = (System.Web.UI.WebControls.RadioButton)MyDataGridItem.FindControl("RadioButtonSelect");
					myRadioButton.Checked = true;
					ListClicked(MyDataGridItem);

				}
				return;
			}
			catch
			{			
				// Any exception while loading the selected row retries with the first row of the
				// current page; a second failure is not caught here.
				DataGridUsers.SelectedIndex = 0;
				MyDataGridItem = DataGridUsers.SelectedItem;
				if (MyDataGridItem != null)
				{
					System.Web.UI.WebControls.RadioButton myRadioButton;
					myRadioButton = (System.Web.UI.WebControls.RadioButton)MyDataGridItem.FindControl("RadioButtonSelect");
					myRadioButton.Checked = true;
					ListClicked(MyDataGridItem);

				}
			}
		}
		/// <summary>
		/// Finds the grid row whose position on the current page equals SelectedIndex, writes its
		/// LUserSettingsId label into selectedValue and checks its radio button. With no matching
		/// row, selectedValue keeps the caller's value, which both callers start as an empty
		/// string.
		/// </summary>
		private void GetSelectedIndex(ref string selectedValue, bool removeSelectedIndexItem)
		{
			DataGridItem myDataGridItem;
			int rowCount = -1;

			foreach (DataGridItem MyDataGridItem in this.DataGridUsers.Items)
			{
				myDataGridItem = MyDataGridItem;
				RadioButton myRadioButtonSelect = myDataGridItem.FindControl("RadioButtonSelect") as RadioButton;
				// rowCount starts at -1 so that the first item counts as 0, matching the
				// zero-based SelectedIndex.
				rowCount++;
				if (rowCount == DataGridUsers.SelectedIndex && myRadioButtonSelect != null)
				{
					selectedValue = ((Label)myDataGridItem.FindControl("LUserSettingsId")).Text;
					myRadioButtonSelect.Checked = true;
					// Delete passes true so that the GetData call after it finds no selected row
					// and does not reload the deleted setting into the editor.
					if (removeSelectedIndexItem) 
					{
						DataGridUsers.SelectedIndex = -1; //remove the selected index item once we are done using it 
					}
					break;
				}

			}
		}


		#region Methods for Clearing out the Select LIST!

		/// <summary>
		/// Empties all four list boxes, then refills the available box for the given type from the
		/// database: type 1 loads server Net_Address values, and type 2 loads 'All Modules' plus
		/// every ModuleType. filterName is the stored comma list of the row being shown; when the
		/// matching radio is checked, each of its entries moves from the available box to the
		/// selected box. Any other type leaves all four boxes empty.
		/// </summary>
		private void FillList(int type, string filterName)
		{
			ListBoxModules.Items.Clear();
			ListBoxSelectedModules.Items.Clear();
			ListBoxServers.Items.Clear();
			ListBoxSelectedServers.Items.Clear();
			string ToMatch;
			string[] ToBeMatched;
			DatabaseContext MyFunctions;
			SqlDataReader myDataReader;
			string inputString;
			string inputString2;
			DatabaseContext MyFunctions3;

			switch (type)
			{// Based on System
				case 1:
					PanelModules.Visible = false;
					PanelSystems.Visible = true;
					ListBoxServers.Items.Clear();
					MyFunctions3 = new DatabaseContext(this.Application["ConnectionString"].ToString());

					if (MyFunctions3.mySqlConnection1.State == System.Data.ConnectionState.Closed) 
					{
						MyFunctions3.mySqlConnection1.Open();
					}
					// CloseConnection makes closing the reader also close the connection, so no
					// separate Close is needed.
					myDataReader = MyFunctions3.mySqlCommand9.ExecuteReader(System.Data.CommandBehavior.CloseConnection );

					while(myDataReader.Read())
					{
						ListBoxServers.Items.Add(myDataReader["Net_Address"].ToString());
					}
					myDataReader.Close();

					if (RadioButtonSelectBasedOnSystem.Checked) 
					{
						ToMatch = ",";
						inputString = filterName;
						// Splitting 'srv1,srv2' on commas yields two entries. An empty filterName
						// yields one empty entry, which lands in the selected box and is skipped
						// by the join loops when saving. An entry missing from the available box
						// is still added to the selected box.
						ToBeMatched = inputString.Split(ToMatch.ToCharArray());
						foreach(string name in ToBeMatched) 
						{
							ListBoxSelectedServers.Items.Add(name);
							ListBoxServers.Items.Remove(name);
							
						} 
					}

					break;
				case 2:
					ListBoxModules.Items.Clear();
					// 'All Modules' is a fixed first entry ahead of the queried module types, so
					// it can be selected and saved like any module name.
					ListBoxModules.Items.Add("All Modules");
					MyFunctions = new DatabaseContext(this.Application["ConnectionString"].ToString());
					MyFunctions.mySqlCommand7.CommandText = "SELECT ModuleType FROM Modules ";
					MyFunctions.mySqlConnection1.Open();
					myDataReader = MyFunctions.mySqlCommand7.ExecuteReader(System.Data.CommandBehavior.CloseConnection );
					while(myDataReader.Read())
					{
						ListBoxModules.Items.Add(myDataReader["ModuleType"].ToString());
					}
					myDataReader.Close();
					if (RadioButtonSelectBasedOnModule.Checked) 
					{
						ToMatch = ",";
						// In this branch the panels switch only when the module radio is checked;
						// ListClicked and RowSelectChanged check that radio before calling.
						PanelModules.Visible = true;
						PanelSystems.Visible = false;
						inputString2 = filterName;
						ToBeMatched = inputString2.Split(ToMatch.ToCharArray());
						foreach(string name in ToBeMatched) 
						{
							ListBoxSelectedModules.Items.Add(name);
							ListBoxModules.Items.Remove(name);
							
						} 
					}
					break;
			}
		}


		#endregion Methods for Clearing out the Select LIST!

		/// <summary>
		/// Storing the new index in Session is what moves the grid, since GetData reads
		/// CurrentPageIndex back from Session["PageIndex"]. SelectedIndex stays page-relative, so
		/// the same row position is loaded into the editor on the new page.
		/// </summary>
		protected void DataGridUsers_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.DataGridUsers.EditItemIndex = -1;
			DataGridUsers.CurrentPageIndex = e.NewPageIndex;
			Session["PageIndex"] = e.NewPageIndex;
			GetData(); 
		}

		/// <summary>
		/// Moves every selected server back to the available box; entries are copied by text, so
		/// duplicates are not merged.
		/// </summary>
		protected void ButtonRemoveAllSystems_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < ListBoxSelectedServers.Items.Count; i++)			
			{
				ListBoxServers.Items.Add(this.ListBoxSelectedServers.Items[i].ToString());
			}
			ListBoxSelectedServers.Items.Clear();
		}

		protected void ButtonRemoveOneServer_Click(object sender, System.EventArgs e)
		{
			// An empty SelectedValue means nothing is selected in the box, so there is nothing to
			// move.
			if (ListBoxSelectedServers.SelectedValue == string.Empty)
			{
				return;
			}
			ListBoxServers.Items.Add(ListBoxSelectedServers.SelectedValue.ToString());
			ListBoxSelectedServers.Items.Remove(ListBoxSelectedServers.SelectedValue);
		}

		protected void ButtonAddAllSystems_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < ListBoxServers.Items.Count; i++)			
			{
				ListBoxSelectedServers.Items.Add(ListBoxServers.Items[i].ToString());
			}
			ListBoxServers.Items.Clear();
		}

		/// <summary>
		/// Moves the one selected server from the available box to the selected box, the mirror of
		/// ButtonRemoveOneServer_Click.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{	
			if (ListBoxServers.SelectedValue == string.Empty)
			{
				return;
			}
			ListBoxSelectedServers.Items.Add(ListBoxServers.SelectedValue.ToString());
			ListBoxServers.Items.Remove(ListBoxServers.SelectedValue);

		}

		/// <summary>
		/// Switching to module mode rebuilds the lists with an empty filter, so entries chosen
		/// before are dropped and the selected box starts with one empty entry. Both branches of
		/// the SelectedIndex test make the same call.
		/// </summary>
		protected void RadioButtonSelectBasedOnModule_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RadioButtonSelectBasedOnModule.Checked) 
			{
				PanelModules.Visible = true;
				PanelSystems.Visible = false;
				if (DataGridUsers.SelectedIndex != -1) 
				{
					FillList(2, string.Empty);
				}
				else 
				{
					FillList(2, string.Empty);
				}
			}
		}

		/// <summary>
		/// Works the same as the module handler, but for servers: it discards the current choices
		/// and starts the selected box with one empty entry.
		/// </summary>
		protected void RadioButtonSelectBasedOnSystem_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RadioButtonSelectBasedOnSystem.Checked) 
			{
				PanelModules.Visible = false;
				PanelSystems.Visible = true;
				if (DataGridUsers.SelectedIndex != -1) 
				{
					FillList(1, string.Empty);
				}
				else 
				{
					FillList(1, string.Empty);
				}
			}
		}

		/// <summary>
		/// Handles a click on a grid radio button. It loads that row into the editor the same way
		/// ListClicked does, records the row's page-relative position in SelectedIndex for later
		/// edit and delete, and points the user picker at the same name.
		/// </summary>
		protected void RowSelectChanged(System.Object sender, System.EventArgs e) 
		{
			string clientId = string.Empty;
			
			RadioButton myRadioButton;
			myRadioButton = (RadioButton)sender;
			clientId = myRadioButton.ClientID;
			int rowCount = -1;
			foreach (DataGridItem myDataGridItem in this.DataGridUsers.Items)
			{
				myRadioButton = myDataGridItem.FindControl("RadioButtonSelect") as RadioButton;
				rowCount++;
				// Each row's radio is a separate control, so every row is unchecked before the
				// matching one is re-checked, leaving only one checked.
				myRadioButton.Checked = false;
				if (clientId == myRadioButton.ClientID)
				{
					myRadioButton.Checked = true;
					TextBoxUsername.Text = ((Label)myDataGridItem.FindControl("LUserName")).Text.ToString();
					DropDownListUserrole.SelectedValue = ((Label)myDataGridItem.FindControl("LUserrole")).Text.ToString();
					if (((Label)myDataGridItem.FindControl("LType")).Text.ToString() == "1")
					{
						RadioButtonSelectBasedOnSystem.Checked = true;
						RadioButtonSelectBasedOnModule.Checked = false;
						FillList(1, ((Label)myDataGridItem.FindControl("LUserrList")).Text.ToString());
					}
					if (((Label)myDataGridItem.FindControl("LType")).Text.ToString() == "2")
					{
						RadioButtonSelectBasedOnModule.Checked = true;
						RadioButtonSelectBasedOnSystem.Checked = false;
						FillList(2, ((Label)myDataGridItem.FindControl("LUserrList")).Text.ToString());
					}
					// rowCount is the row's position on the current page, which is what
					// GetSelectedIndex compares against.
					DataGridUsers.SelectedIndex = rowCount;
					// FindByText takes the first item with that exact text, so with duplicate
					// names the picker shows the first one.
					ListItem li = DropDownListUser.Items.FindByText(TextBoxUsername.Text);
					DropDownListUser.SelectedIndex = DropDownListUser.Items.IndexOf(li);

				}
			}
		}
		

		/// <summary>
		/// Registers the script, wrapped in script tags, under the fixed key NewTabScript; a second
		/// call in the same request is ignored even with different text.
		/// </summary>
		private void RegisterStartupScript(string scriptText)
		{
			if (!ClientScript.IsStartupScriptRegistered("NewTabScript"))
			{
				ClientScript.RegisterStartupScript(GetType(), "NewTabScript", "<script language='javascript'>" + scriptText + "</script>");
			}
		}

		/// <summary>
		/// For pager rows only, adds a 'Page N of M' label to the first cell, where N is one-based:
		/// CurrentPageIndex 0 with 3 pages gives 'Page 1 of 3'.
		/// </summary>
		protected void DataGridUsers_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Display the page number.
			if (e.Item.ItemType == ListItemType.Pager) 
			{
				int page;
				page = DataGridUsers.CurrentPageIndex + 1;

				//Display the Page Information in the first cell.
				Label currentPage;
				TableCell pagerCell = e.Item.Cells[0];
				// Looking up labelPage first keeps the label from being added twice when the pager
				// item already has one.
				currentPage = (Label)e.Item.FindControl("labelPage");
				if (currentPage == null) 
				{
					currentPage = new Label();
					currentPage.ID = "labelPage";
					currentPage.Font.Size = FontUnit.XXSmall;
					currentPage.Font.Name = "Verdana";
					currentPage.Text = "Page " + page.ToString() + " of " + DataGridUsers.PageCount.ToString();
					//Add the Label to the DataGrid Pager.
					if (pagerCell != null) 
					{
						pagerCell.Controls.Add(currentPage);
					} 
				}
			}

		}

		/// <summary>
		/// Inserts a new setting from the editor. It then reloads the grid and moves it to the page
		/// and row of the first row whose user name matches the typed one, ignoring case.
		/// </summary>
		protected void ButtonInsertUserSettings_Click(object sender, System.EventArgs e)
		{
			DatabaseContext myAspNetFunctions = null;
			DataSet ds;
			int count = 0;
			int id = 0;
			int rows = -1;

			if (TextBoxUsername.Text == string.Empty)
			{	 
				PageWriter.WriteResource("The User Name is Empty. Please Fill in the UserName.");
				return;
			}
			try
			{	
				myAspNetFunctions = new DatabaseContext(this.Application["ConnectionString"].ToString());
				myAspNetFunctions.mySqlCommand19.CommandText = "INSERT INTO UserSettings(UserName, Userrole, Type, List, Description) VALUES(@UserName, @Userrole, @Type, @List, @Description)";
				// Description is always stored empty; the parameters are named, so the order they
				// are added in need not match the SQL.
				myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Description", string.Empty);

				myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@UserName", TextBoxUsername.Text);
				myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Userrole", DropDownListUserrole.SelectedValue);
				if (RadioButtonSelectBasedOnSystem.Checked == true)
				{
					// int.Parse("1").ToString() is just the string "1"; Type 1 stores servers and
					// Type 2 stores modules, matching the LType tests in ListClicked.
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Type", int.Parse("1").ToString());
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@List", JoinSelectedItems(ListBoxSelectedServers));
				}
				// If neither radio is checked, @Type and @List are never added, so the command
				// fails and the catch shows the message.
				if (RadioButtonSelectBasedOnModule.Checked == true)
				{
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Type", int.Parse("2").ToString());
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@List", JoinSelectedItems(ListBoxSelectedModules));
				}
				if (myAspNetFunctions.mySqlConnection1.State == ConnectionState.Closed) 
				{
					//if the Connection is closed...open it
					myAspNetFunctions.mySqlConnection1.Open();
				}

				// ExecuteNonQuery returns the number of affected rows, so 0 means nothing was
				// inserted.
				if (myAspNetFunctions.mySqlCommand19.ExecuteNonQuery() > 0)
				{

					GetData();
					// Reads the DataSource that GetData just set, so these two calls must stay in
					// this order.
					FillDropDownListWithUsers();
					#region Search the Data Grid for username then lets go to that row!
					//Lets go to the section if we can find it!
					ds = ((DataTable)this.DataGridUsers.DataSource).DataSet;
					id = -1;
					for (rows = 0; rows < ds.Tables["UserSettings"].Rows.Count;rows++)
					{
						if (ds.Tables["UserSettings"].Rows[rows]["UserName"].ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture) == this.TextBoxUsername.Text.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture)) 
						{
							id = rows;  // return the row number
							break;
						}
					}
					if (id == -1) 
					{
						PageWriter.WriteResource("We had Trouble Inserting the User Setting. \n Make sure that you don't already have a User Setting with that Username!");
					}
					else 
					{
						// Converts the table row number into a page and an in-page index: with
						// PageSize 15, row 20 gives page 1 and SelectedIndex 5. The GetData call
						// that follows binds that page and loads the row into the editor.
						count = id / DataGridUsers.PageSize;
						Session.Add("PageIndex", count);
						this.DataGridUsers.CurrentPageIndex = count;
						DataGridUsers.SelectedIndex = id % DataGridUsers.PageSize;
						GetData();
					}
#endregion			
				}
				else 
				{			
					PageWriter.WriteResource("We had Trouble Inserting the User Setting. \n Make sure that you don't already have a User Setting with that Username!");
				}
			}
			catch(System.Exception myException)
			{			
				PageWriter.WriteResource("We had Trouble Inserting the User Setting. \n Make sure that you don't already have a User Setting with that Username!" + myException.Message);
			}
			finally
			{
				if (myAspNetFunctions != null)
				{
					// Closes the connection whether the insert succeeded or threw; the close is
					// skipped only when the DatabaseContext was never created.
					myAspNetFunctions.mySqlConnection1.Close();
				}
			}
		}

		/// <summary>
		/// Updates the row selected in the grid with the editor's values, keyed by the usettingsId
		/// that GetSelectedIndex reads from the selected row's label, then always reloads the grid.
		/// </summary>
		protected void ButtonEditUserSettings_Click(object sender, System.EventArgs e)
		{
			DatabaseContext myAspNetFunctions = null;
			int count;
			string groupList = string.Empty;
			string description = string.Empty;

			if (TextBoxUsername.Text == string.Empty)
			{	 
				PageWriter.WriteResource("The User Name is Empty. Please Fill in the UserName.");
				return;
			}
			try
			{					
				myAspNetFunctions = new DatabaseContext(this.Application["ConnectionString"].ToString());
				myAspNetFunctions.mySqlCommand19.CommandText = "UPDATE UserSettings SET UserName = @UserName, Userrole = @Userrole, Type = @Type,  List = @List WHERE (usettingsId = @usettingsId)";
				myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@UserName", TextBoxUsername.Text);
				myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Userrole", DropDownListUserrole.SelectedValue);
				if (RadioButtonSelectBasedOnSystem.Checked == true)
				{
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Type", int.Parse("1", CultureInfo.InvariantCulture).ToString());

					// Each entry is put in front of the string, so the stored list is reversed: A,
					// B, C builds 'C,B,A,', which becomes 'C,B,A' once the trailing comma is cut.
					// Empty entries are skipped.
					for(count = 0; count < ListBoxSelectedServers.Items.Count;count++)
					{
						if (ListBoxSelectedServers.Items[count].ToString() != string.Empty) 
						{
							groupList = ListBoxSelectedServers.Items[count].ToString() + "," + groupList;
						}
					}
					// Without the Length test an empty string would pass, since LastIndexOf
					// returns -1 and Length - 1 is also -1, and Substring(0, -1) would throw.
					if (groupList.Length > 0 && groupList.LastIndexOf(",") == groupList.Length - 1) 
					{
						groupList = groupList.Substring(0, groupList.Length - 1);
					}
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@List", groupList);
				}

				if (RadioButtonSelectBasedOnModule.Checked == true)
				{
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@Type", int.Parse("2").ToString(CultureInfo.InvariantCulture));
					for(count = 0; count < ListBoxSelectedModules.Items.Count;count++)
					{
						if (ListBoxSelectedModules.Items[count].ToString() != string.Empty) 
						{
							groupList = ListBoxSelectedModules.Items[count].ToString() + "," + groupList;
						}
					}
					if (groupList.Length > 0 && groupList.LastIndexOf(",") == groupList.Length - 1) 
					{
						groupList = groupList.Substring(0, groupList.Length - 1);
					}
					myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@List", groupList);
				}

				// Passing false keeps the grid selection, so the GetData call at the end reloads
				// the same row into the editor. With no selected row the id stays empty, and the
				// update either fails or changes nothing; both cases show a message.
				GetSelectedIndex(ref description, false);
                myAspNetFunctions.mySqlCommand19.Parameters.AddWithValue("@usettingsId", description);
				if (myAspNetFunctions.mySqlConnection1.State == ConnectionState.Closed) 
				{
					myAspNetFunctions.mySqlConnection1.Open();
				}
				if (myAspNetFunctions.mySqlCommand19.ExecuteNonQuery() < 1) 
				{
					PageWriter.WriteResource("We had Trouble updating the User Setting in the Database!");
				}
				
			}
			catch(System.Exception myException)
			{			
				PageWriter.WriteResource("We had Trouble updating the User Setting in the Database." + myException.Message);
			}
			finally
			{
				if (myAspNetFunctions != null)
				{
					myAspNetFunctions.mySqlConnection1.Close();
				}
			}
			// Runs after the finally block, so the grid is rebuilt even when the update failed.
			GetData();
		
		}

		/// <summary>
		/// Mirror of ButtonRemoveAllSystems_Click for the module boxes.
		/// </summary>
		protected void ButtonRemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < ListBoxSelectedModules.Items.Count; i++)			
			{
				ListBoxModules.Items.Add(ListBoxSelectedModules.Items[i].ToString());
			}
			ListBoxSelectedModules.Items.Clear();
		}

		protected void ButtonRemoveOne_Click(object sender, System.EventArgs e)
		{
			if (ListBoxSelectedModules.SelectedValue == string.Empty)
			{
				return;
			}
			ListBoxModules.Items.Add(ListBoxSelectedModules.SelectedValue.ToString());
			ListBoxSelectedModules.Items.Remove(ListBoxSelectedModules.SelectedValue);
		}

		protected void ButtonAddAll_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < ListBoxModules.Items.Count; i++)			
			{
				ListBoxSelectedModules.Items.Add(ListBoxModules.Items[i].ToString());
			}
			ListBoxModules.Items.Clear();
		}

		/// <summary>
		/// Mirror of Button1_Click for modules; 'All Modules' moves like any other entry.
		/// </summary>
		protected void ButtonAddOne_Click(object sender, System.EventArgs e)
		{		
			if (ListBoxModules.SelectedValue == string.Empty)
			{
				return;
			}
			ListBoxSelectedModules.Items.Add(ListBoxModules.SelectedValue.ToString());
			ListBoxModules.Items.Remove(ListBoxModules.SelectedValue);
		}

		/// <summary>
		/// A false return from the onclick confirm cancels the postback, so
		/// ButtonDeleteUserSettings_Click runs only after the user agrees.
		/// </summary>
		protected void ButtonDeleteUserSettings_PreRender(object sender, System.EventArgs e)
		{
			((Button)sender).Attributes.Add("onclick", "return confirm('Are you sure you want to delete this item?')");
		}

		/// <summary>
		/// Deletes the setting selected in the grid, keyed by usettingsId, then clears the name box
		/// and reloads the grid and user picker.
		/// </summary>
		protected void ButtonDeleteUserSettings_Click(object sender, System.EventArgs e)
		{
			DatabaseContext myAspNetFunctions;
			string selectedValue = string.Empty;

			// The name box is only checked for being non-empty; the grid selection, not the typed
			// name, decides which row is deleted.
			if (TextBoxUsername.Text == string.Empty)
			{	 
				PageWriter.WriteResource("The User Name is Empty. Please Fill in the UserName!");
				return;
			}
			myAspNetFunctions = new DatabaseContext(this.Application["ConnectionString"].ToString());
			myAspNetFunctions.mySqlCommand21.CommandText = "DELETE FROM UserSettings WHERE (usettingsId = @usettingsId)";
			// Passing true clears SelectedIndex, so the GetData call below finds no selected row
			// and does not fill the editor from another row.
			GetSelectedIndex(ref selectedValue, true);
			myAspNetFunctions.mySqlCommand21.Parameters.AddWithValue("@usettingsId", selectedValue);
			if (myAspNetFunctions.mySqlConnection1.State == ConnectionState.Closed) 
			{
				myAspNetFunctions.mySqlConnection1.Open();
			}

			try
			{
				if (myAspNetFunctions.mySqlCommand21.ExecuteNonQuery() < 1) 
				{
					PageWriter.WriteResource("We had Trouble removing the User Setting in the Database!");
				}
			}
			finally
			{
				// The connection is opened before the try, so the finally covers only the query
				// itself.
				myAspNetFunctions.mySqlConnection1.Close();
			}
			TextBoxUsername.Text = string.Empty;
			GetData();
			FillDropDownListWithUsers();
		}

		/// <summary>
		/// Joins the non-empty entries of a list box into one comma string in reverse order: A, B
		/// builds 'B,A,', which is trimmed to 'B,A', and an empty box gives an empty string. The
		/// edit handler repeats the same loop inline.
		/// </summary>
		private static string JoinSelectedItems(ListBox listBox)
		{
			string groupList = string.Empty;
			for (int count = 0; count < listBox.Items.Count; count++)
			{
				if (listBox.Items[count].ToString() != string.Empty)
				{
					groupList = listBox.Items[count].ToString() + "," + groupList;
				}
			}
			if (groupList.Length > 0 && groupList.LastIndexOf(",") == groupList.Length - 1)
			{
				groupList = groupList.Substring(0, groupList.Length - 1);
			}
			return groupList;
		}

		protected void ListBoxSelectedModules_Unload(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Acts only on paged grids with declared columns. It treats Controls[0] as the grid's
		/// rendered table and sets the first cell of its first row to span as many columns as the
		/// second row has.
		/// </summary>
		protected void DataGridUsers_PreRender(object sender, System.EventArgs e)
		{
			DataGrid myDataGrid = (DataGrid)sender;
			if (!myDataGrid.AllowPaging || myDataGrid.AutoGenerateColumns) 
			{
				return;
			}
			Table myTable = ((Table)myDataGrid.Controls[0]);
			if (myDataGrid.PagerStyle.Position == PagerPosition.Bottom || myDataGrid.PagerStyle.Position == PagerPosition.TopAndBottom) 
			{
				myTable.Rows[0].Cells[0].Attributes.Add("colspan", myTable.Rows[1].Cells.Count.ToString());
			}
			if (myDataGrid.PagerStyle.Position == PagerPosition.Top || myDataGrid.PagerStyle.Position == PagerPosition.TopAndBottom) 
			{
				myTable.Rows[0].Cells[0].Attributes.Add("colspan", myTable.Rows[1].Cells.Count.ToString());
			}
		}

		/// <summary>
		/// Selects the settings row for the chosen user name: it finds the row's table position
		/// ignoring case, turns that into a page and an in-page index, rebinds that page and loads
		/// the row into the editor.
		/// </summary>
		protected void DropDownListUser_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int id = -1;
			string username;
			if (this.DropDownListUser.SelectedIndex == 0)
			{
				// Index 0 is the 'Choose Username' placeholder, so the grid is only reloaded.
				GetData();
				return;
			}
			username = DropDownListUser.SelectedValue;
			// This first GetData call is needed to set the grid's DataSource, which the search
			// below reads.
			GetData();
			DataSet ds = ((DataTable)this.DataGridUsers.DataSource).DataSet;
			int rows;
			for (rows = 0; rows < ds.Tables["UserSettings"].Rows.Count;rows++)
			{
				if (ds.Tables["UserSettings"].Rows[rows]["UserName"].ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture) == username.ToLower(System.Globalization.CultureInfo.InvariantCulture)) 
				{
					id = rows;  // return the row number
					break;
				}
			}
			if (id == -1) 
			{
				PageWriter.WriteResource(String.Format("We couldn't find a User Setting with the Username:\n {0}.", username));
				return;
			}

			// With PageSize 15, row 31 gives page 2 and SelectedIndex 1; the page goes through
			// Session because GetData reads it from there.
			int count = id / DataGridUsers.PageSize;
			Session.Add("PageIndex", count);
			GetData();
			// SelectedIndex is set after the rebind, so the row is loaded by the ListClicked call
			// below rather than by GetData.
			this.DataGridUsers.SelectedIndex = id % DataGridUsers.PageSize;
			DataGridItem mydataGridItem = (DataGridItem)(this.DataGridUsers.SelectedItem);
			ListClicked(mydataGridItem);

		}

		/// <summary>
		/// Copies one grid row's labels into the editor: name, role, and, by the LType text, the
		/// radios and list boxes through FillList. A type other than '1' or '2' leaves the radios
		/// and lists as they were. The radios are set before FillList because FillList moves the
		/// stored entries only when the matching radio is checked.
		/// </summary>
		private void ListClicked(DataGridItem myDataGridItem)
		{
			this.TextBoxUsername.Text = ((Label)myDataGridItem.FindControl("LUserName")).Text.ToString();

			DropDownListUserrole.SelectedValue = ((Label)myDataGridItem.FindControl("LUserrole")).Text.ToString();
			if (((Label)myDataGridItem.FindControl("LType")).Text.ToString() == "1")
			{
				RadioButtonSelectBasedOnSystem.Checked = true;
				RadioButtonSelectBasedOnModule.Checked = false;
				FillList(1, ((Label)myDataGridItem.FindControl("LUserrList")).Text.ToString());
			}
			if (((Label)myDataGridItem.FindControl("LType")).Text.ToString() == "2")
			{
				RadioButtonSelectBasedOnModule.Checked = true;
				RadioButtonSelectBasedOnSystem.Checked = false;
				FillList(2, ((Label)myDataGridItem.FindControl("LUserrList")).Text.ToString());
			}
			System.Web.UI.WebControls.RadioButton myRadioButton;
			myRadioButton = (System.Web.UI.WebControls.RadioButton)myDataGridItem.FindControl("RadioButtonSelect");
			// Checking the row's own radio keeps the grid's visible selection in step with the
			// editor.
			myRadioButton.Checked = true;
		}
	}
}
