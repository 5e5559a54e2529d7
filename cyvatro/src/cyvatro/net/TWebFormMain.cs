/*
 * Renders a two-level message board and lets the user lock, unlock and acknowledge checked
 * messages. A GridView lists systems, and each of its rows holds a DataGrid with that system's
 * message history. Much of the page state lives in session keys: the record mode (DefaultRecordset
 * 0, 1 or 2), the view-all flag, the filter expression, the sort column and direction, the page
 * numbers, the row count and a content hash. LoadDataGridMain is the central path: it picks a
 * stored procedure from that state and fills and binds the master grid, whose RowDataBound calls
 * LoadDataGridChild once per row to query and bind that row's history. Action handlers change the
 * database or the session and then call LoadDataGridMain again; passing true first saves the
 * checked message IDs so the rebinding child grids can check them again. OnInit must create the
 * database context before any handler runs, and OnUnload closes it.
 */
namespace cyvatro.net
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.DirectoryServices;
	using System.Globalization;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Xml.Serialization;



	/// <summary>
	/// Shows the messages of the monitored systems, each system with a grid of its message history.
	/// Messages can be locked, unlocked and acknowledged.
	/// </summary>
	public class TWebFormMain : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm WebFormMain;
		protected WebUserControlMainTop UserControl1;
		protected System.Web.UI.WebControls.ImageButton ImageButtonShowIgnored;
		protected System.Web.UI.WebControls.Label LabelIgnoredMessages;
		protected System.Web.UI.HtmlControls.HtmlGenericControl IgnoredMessages;
		protected System.Web.UI.WebControls.Panel floatlayer;
		protected System.Web.UI.WebControls.Button ButtonUpdateNow;
		protected System.Web.UI.WebControls.Button ButtonLock;
		protected System.Web.UI.WebControls.Button ButtonUnlock;
		protected System.Web.UI.WebControls.Button ButtonAcknowledge;
		protected System.Web.UI.WebControls.RadioButton RadioButtonSelectCurrent;
		protected System.Web.UI.WebControls.RadioButton RadioButtonSelectAcknowledged;
		protected System.Web.UI.WebControls.RadioButton RadioButtonSelectSolved;
		protected System.Web.UI.WebControls.DropDownList DropDownListSelectRowcount;
		protected System.Web.UI.WebControls.DropDownList DropDownListSystems;
		protected System.Web.UI.WebControls.DropDownList DropDownListSortSystems;
		protected System.Web.UI.WebControls.Panel PanelTop;
		protected System.Web.UI.WebControls.Label LabelLastUpdate;
		protected System.Web.UI.WebControls.ImageButton ImageButtonSearchCyvaTro;
		protected System.Web.UI.WebControls.ImageButton ImageButtonWizard;
		protected System.Web.UI.WebControls.DropDownList DropDownListQuickSystemSelector;
		protected HitWaitControl.HitWaitBox HitWaitBox;

		#region WebControls

		protected System.Web.UI.WebControls.Panel PanelOK;
		protected System.Web.UI.WebControls.Image ImageOK;
		protected System.Web.UI.WebControls.Label LabelOK;
		protected System.Web.UI.WebControls.GridView GridViewMaster;

		#endregion WebControls

		#region DataSet
		/// <summary>
		/// Scratch data set shared by every child grid. LoadDataGridChild drops its tables and
		/// refills "TableMessages" for each master row, so a child grid has to be bound before the
		/// next row's fill replaces the data.
		/// </summary>
		protected System.Data.DataSet DataSetDatagridMain;
		protected System.Data.DataTable DataTableMessages;
		protected System.Data.DataColumn DataColumn1;
		protected System.Data.DataColumn DataColumn2;
		protected System.Data.DataColumn DataColumn3;
		protected System.Data.DataColumn DataColumn4;
		protected System.Data.DataColumn DataColumn5;
		protected System.Data.DataColumn DataColumn6;
		protected System.Data.DataColumn DataColumn7;
		protected System.Data.DataColumn DataColumn8;
		protected System.Data.DataColumn DataColumn9;
		protected System.Data.DataColumn DataColumn10;
		protected System.Data.DataColumn DataColumn11;
		protected System.Data.DataColumn DataColumn12;
		protected System.Data.DataColumn DataColumn13;
		protected System.Data.DataColumn DataColumn14;
		protected System.Data.DataColumn DataColumn15;

		#endregion DataSet
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Data.DataColumn DataColumn16;
		protected System.Data.DataColumn DataColumn17;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Data.DataColumn DataColumn18;
		protected System.Web.UI.WebControls.Panel Panel5;
		/// <summary>
		/// Database context built in OnInit from the application connection string and closed and
		/// disposed in OnUnload, so it lives for one request. Handlers open its connection before
		/// running commands, but only when it is not already open.
		/// </summary>
		private DatabaseContext mySQLConnect;

		/// <summary>
		/// Builds the designer data set and an 18-column message table, bracketed by BeginInit and
		/// EndInit. Only boughtin (DateTime) and mLock (bool) get explicit types; the other columns
		/// keep the DataColumn default of string. OnInit runs this before the database context is
		/// created.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataSetDatagridMain = new System.Data.DataSet();
			this.DataSetDatagridMain.Locale = CultureInfo.InvariantCulture;
			this.DataTableMessages = new System.Data.DataTable();
			this.DataTableMessages.Locale = CultureInfo.InvariantCulture;
			this.DataColumn1 = new System.Data.DataColumn();
			this.DataColumn2 = new System.Data.DataColumn();
			this.DataColumn3 = new System.Data.DataColumn();
			this.DataColumn4 = new System.Data.DataColumn();
			this.DataColumn5 = new System.Data.DataColumn();
			this.DataColumn6 = new System.Data.DataColumn();
			this.DataColumn7 = new System.Data.DataColumn();
			this.DataColumn8 = new System.Data.DataColumn();
			this.DataColumn9 = new System.Data.DataColumn();
			this.DataColumn10 = new System.Data.DataColumn();
			this.DataColumn11 = new System.Data.DataColumn();
			this.DataColumn12 = new System.Data.DataColumn();
			this.DataColumn13 = new System.Data.DataColumn();
			this.DataColumn14 = new System.Data.DataColumn();
			this.DataColumn15 = new System.Data.DataColumn();
			this.DataColumn16 = new System.Data.DataColumn();
			this.DataColumn17 = new System.Data.DataColumn();
			this.DataColumn18 = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.DataSetDatagridMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTableMessages)).BeginInit();
			// 
			// DataSetDatagridMain
			// 
			this.DataSetDatagridMain.DataSetName = "DataSetDatagridMain";
			this.DataSetDatagridMain.Locale = new System.Globalization.CultureInfo("el-GR");
			this.DataSetDatagridMain.Tables.Add(ResourceStrings.LookupString(2117594307));
			// 
			// DataTableMessages
			// 
			this.DataTableMessages.Columns.AddRange(new System.Data.DataColumn[] {
																					 this.DataColumn1,
																					 this.DataColumn2,
																					 this.DataColumn3,
																					 this.DataColumn4,
																					 this.DataColumn5,
																					 this.DataColumn6,
																					 this.DataColumn7,
																					 this.DataColumn8,
																					 this.DataColumn9,
																					 this.DataColumn10,
																					 this.DataColumn11,
																					 this.DataColumn12,
																					 this.DataColumn13,
																					 this.DataColumn14,
																					 this.DataColumn15,
																					 this.DataColumn16,
																					 this.DataColumn17,
																					 this.DataColumn18});
			this.DataTableMessages.TableName = "TableMessages";
			// 
			// DataColumn1
			// 
			this.DataColumn1.ColumnName = "MessageID";
			// 
			// DataColumn2
			// 
			this.DataColumn2.ColumnName = "Systemname";
			// 
			// DataColumn3
			// 
			this.DataColumn3.ColumnName = "ServerSpec";
			// 
			// DataColumn4
			// 
			this.DataColumn4.ColumnName = "boughtin";
			this.DataColumn4.DataType = typeof(System.DateTime);
			// 
			// DataColumn5
			// 
			this.DataColumn5.ColumnName = "mUser";
			// 
			// DataColumn6
			// 
			this.DataColumn6.ColumnName = "sClass";
			// 
			// DataColumn7
			// 
			this.DataColumn7.ColumnName = "mClass";
			// 
			// DataColumn8
			// 
			this.DataColumn8.ColumnName = "mDescription";
			// 
			// DataColumn9
			// 
			this.DataColumn9.ColumnName = "mDate";
			// 
			// DataColumn10
			// 
			this.DataColumn10.ColumnName = "mServerity";
			// 
			// DataColumn11
			// 
			this.DataColumn11.ColumnName = "Remark";
			// 
			// DataColumn12
			// 
			this.DataColumn12.ColumnName = "oBy";
			// 
			// DataColumn13
			// 
			this.DataColumn13.ColumnName = "Forecolor";
			// 
			// DataColumn14
			// 
			this.DataColumn14.ColumnName = "Backcolor";
			// 
			// DataColumn15
			// 
			this.DataColumn15.ColumnName = "mLastModified";
			// 
			// DataColumn16
			// 
			this.DataColumn16.ColumnName = "mLock";
			this.DataColumn16.DataType = typeof(bool);
			// 
			// DataColumn17
			// 
			this.DataColumn17.ColumnName = "mLockedBy";
			// 
			// DataColumn18
			// 
			this.DataColumn18.ColumnName = "currentActiveUser";
			((System.ComponentModel.ISupportInitialize)(this.DataSetDatagridMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTableMessages)).EndInit();

		}

		#region
		/// <summary>
		/// Searches depth-first, parent before children, for the first control whose ID equals Id,
		/// starting with Root itself. Returns null when nothing in the tree matches. Root must not
		/// be null, and IDs are compared with ordinary case-sensitive string equality.
		/// </summary>
		public static System.Web.UI.Control FindControlRecursive(Control Root, string Id)
		{
			if (Root.ID == Id)
			{
				return Root;
			}
			Control Found = null;
			// The first child subtree that yields a match ends the search, so a match deep under
			// an earlier sibling wins over a later sibling with the same ID.
			foreach (Control Ctl in Root.Controls)
			{
				Control FoundCtl = FindControlRecursive(Ctl, Id);
				if (FoundCtl != null)
				{
					Found = FoundCtl;
					break;
				}
			}
			return Found;
		}

		/// <summary>
		/// Runs once per master row during GridViewMaster.DataBind. Every call of LoadDataGridMain
		/// that binds therefore also reloads each row's child history grid from the database.
		/// </summary>
		protected void GridViewMaster_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				Image ImageSystemClass = (Image)e.Row.Cells[0].FindControl("ImageSystemClass");
				Label LabelDate = (Label)e.Row.Cells[0].FindControl("LabelDate");
				Label LabelSystemClass = (Label)e.Row.Cells[0].FindControl("LabelSystemClass");

				// The icon is picked by substring tests on the lower-cased class text. The tests
				// are not exclusive, so when several keywords match, the last matching test in its
				// branch sets the image. With no match, the image keeps whatever the markup gave
				// it.
				string SystemClass = LabelSystemClass.Text;

				if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("neutron"))
				{
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("2k"))
					{
						ImageSystemClass.ImageUrl = "images/neutron envoy.gif";
						ImageSystemClass.AlternateText = "Neutron Envoy";
					}
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("agent"))
					{
						ImageSystemClass.ImageUrl = "images/nasupport.gif";
						ImageSystemClass.AlternateText = "NA Support";
					}
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("enterprise"))
					{
						ImageSystemClass.ImageUrl = "images/nausersender.gif";
						ImageSystemClass.AlternateText = "NAUserSVR";
					}
					// Text containing "pro agent" also contains "agent", so it first gets the
					// agent image above and is then overwritten here; the order of these tests
					// matters.
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("pro agent"))
					{
						ImageSystemClass.ImageUrl = "images/NA.png";
						ImageSystemClass.AlternateText = "NAIIS";
					}
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("system alert agent"))
					{
						ImageSystemClass.ImageUrl = "images/SAA.png";
						ImageSystemClass.AlternateText = "SAA";
					}
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("fidelia"))
					{
						ImageSystemClass.ImageUrl = "images/Neutron Fidelia.png";
						ImageSystemClass.AlternateText = "Neutron Fidelia";
					}
				}
				else
				{
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("2k5"))
					{
						ImageSystemClass.ImageUrl = "images/neutron 2000.gif";
						ImageSystemClass.AlternateText = "Neutron 2000";
					}
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("vitruvio"))
					{
						ImageSystemClass.ImageUrl = "images/vitruvio.png";
						ImageSystemClass.AlternateText = "Vitruvio";
					}
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("proton"))
					{
						ImageSystemClass.ImageUrl = "images/proton.gif";
						ImageSystemClass.AlternateText = "Proton";
					}
					// Being last in this branch, an "agent" match overrides any image chosen by
					// the three tests above it.
					if (SystemClass.ToLower(CultureInfo.InvariantCulture).Contains("agent"))
					{
						ImageSystemClass.ImageUrl = "images/agent_gen.png";
						ImageSystemClass.AlternateText = "Agent";
					}
				}
				// Inserts a line break into long words of the date label, using 30 as the
				// character limit handed to BreakLongWords.
				LabelDate.Text = unit_aspnetFunctions.BreakLongWords(LabelDate.Text, 30, "<br />");

				DataGrid DataGridChild = (DataGrid)e.Row.FindControl("DataGridChild");
				LinkButton LinkButtonDescription = (LinkButton)e.Row.Cells[0].FindControl("LinkButtonDescription");
				// The description link's text is the message key passed to the history query.
				// Passing true makes the child grid re-check the boxes listed in the saved
				// selection.
				LoadDataGridChild(true, DataGridChild, LinkButtonDescription.Text);

			}
		}

		/// <summary>
		/// Inserts breakText into input and trims trailing whitespace from the result. With cutOff
		/// true, the text is cut into fixed chunks of charCount characters regardless of words;
		/// with cutOff false, it breaks only between space-separated words. input must not be null,
		/// and in cutOff mode charCount must be positive or the loop never advances.
		/// </summary>
		public static string WordWrap(string input, int charCount, bool cutOff, string breakText)
		{
			StringBuilder result = new StringBuilder(input.Length + 100);
			int EOLindex = 0;
			if (cutOff)
			{
				while (EOLindex < input.Length)
				{
					// Example: "abcdefghij" with charCount 7 gives "abcdefg", the break text, then
					// "hij". A break is added only when more characters follow the chunk, so a
					// 7-character input with charCount 7 comes back unchanged.
					if (input.Length > (EOLindex + charCount))
					{
						result.Append(input.Substring(EOLindex, charCount));
						result.Append(breakText);
					}
					else
					{
						result.Append(input.Substring(EOLindex));
					}
					EOLindex += charCount;
				}
			}
			else
			{
				// Example with charCount 5 and "aa bb cc": "aa" brings the count to 3, and "bb"
				// would bring it to 6. The break therefore goes before "bb" and the count restarts
				// at 0; "cc" then brings it to 3. The result is "aa " + break + "bb cc". The first
				// word never gets a break in front of it.
				string[] words = input.Split(new char[] {' '});
				for (int i = 0; i < words.Length; i++)
				{
					EOLindex += (words[i].Length + 1);
					if (i != 0 && EOLindex > charCount)
					{
						result.Append(breakText);
						EOLindex = 0;
					}
					result.Append(words[i] + ' ');
				}
			}
			// Removes the space that word mode appends after the last word, along with any
			// trailing whitespace in cutOff mode.
			return result.ToString().TrimEnd();
		}
		/// <summary>
		/// Rewrites input in place, joining pieces of at most stringlength characters with strTag.
		/// Each piece is cut at its last space unless that space is its first character. Inputs
		/// shorter than stringlength are left as they are. stringlength must be positive, because
		/// it is also used as a divisor.
		/// </summary>
		private void breakAfterChars(ref string input, int stringlength, string strTag)
		{
			if(input.Length < stringlength)
				return;
			string output = string.Empty;
			int strLength = input.Length;
			int numberOfTags = strLength/stringlength;

			for(int i = 0;i < input.Length;)
			{
				string chunk = string.Empty;
				int chunkEnd = stringlength + i;
				if(chunkEnd < input.Length)
					chunk = input.Substring(i,stringlength);
				else if (i <= input.Length)
					chunk = input.Substring(i);
				// Example with stringlength 6 and "hello world foo": the first window "hello " is
				// cut at index 5 to "hello". The next window " world" has its only space at index
				// 0, so it is kept whole and the step becomes 6. The tail " foo" is shorter than a
				// window. The result is "hello", tag, " world", tag, " foo".
				int lastIndex = chunk.LastIndexOf(" ");
				if(lastIndex <0)
					lastIndex = 0;
				if(lastIndex > 0)
					chunk = chunk.Substring(0,lastIndex);
				if(lastIndex == 0)
					lastIndex = stringlength;

				if(output.Length == 0)
					output = chunk;
				else
					output = output + strTag + chunk;
				// The step is the cut position when a space was found and the full window
				// otherwise, so the loop always advances.
				i += lastIndex;
			}
			input = output;
		}

		/// <summary>
		/// Stores value under key whether or not the key already exists, so callers need not check
		/// first. Values keep their own type; readers such as LoadDataGridMain parse the ToString
		/// form, which accepts both the strings and the int stored elsewhere.
		/// </summary>
		private void SetSessionVariable(String key, Object value)
		{
			if(this.Session[key] == null)
			{
				Session.Add(key, value);
			}
			else
				Session[key] = value;
		}

		/// <summary>
		/// Loads the page main, adds values to the datagrid, it is called each time the page is loaded.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Collects the style-sheet script that ChangeStyleSheet writes. This method expects
			// the session keys pSecurityReference, loginState and filterexpression to be set.
			// Through LoadDataGridMain and LoadDataGridChild it also needs LatestUpdate,
			// DefaultRowCount, SortColumn and SortDirection; a missing key fails on ToString.
			StringBuilder stringScript = new StringBuilder();

			//read only users are sent to the read only page
			if(Session["pSecurityReference"].ToString().ToUpper(CultureInfo.InvariantCulture) == "READONLY")
			{
				// The redirect ends the request here, so read-only users never reach the grid code
				// below.
				Response.Redirect("asx2443532k7dma34/frm_main.aspx");
			}

			//Add Style sheet classes to each element
			unit_aspnetFunctions.ChangeStyleSheet(ref stringScript,unit_aspnetFunctions.GetApplicationSetting("CyvaTro.StyleSheet"));
			// The style-sheet script is registered on every request, postbacks included, because
			// registered startup scripts are emitted only for the request that registers them.
			ClientScript.RegisterStartupScript(this.GetType(), "CyvaTroStyleSheetUpdate", stringScript.ToString());


			//Run only once
			if(!IsPostBack)
			{
				// First-visit defaults are record mode 0 and child page 0. Values left by earlier
				// visits in the same session are kept.
				if(Session["DefaultRecordset"] == null)
				{
					SetSessionVariable("DefaultRecordset", "0");
				}
				if(Session["pagenum"] == null)
				{
					SetSessionVariable("pagenum", "0");
				}
				// A login state containing "readonly" keeps the page but disables the three
				// actions that change messages.
				if(Session["loginState"].ToString().IndexOf("readonly") != -1)
				{
					ButtonAcknowledge.Enabled = false;
					ButtonLock.Enabled = false;
					ButtonUnlock.Enabled = false;
				}

				// An expiry date in the past plus the no-cache headers keep browsers and proxies
				// from showing a stale copy of the message list.
				Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
				Response.Cache.SetCacheability(HttpCacheability.NoCache);
				Response.AppendHeader("Pragma","No-Cache");

				DropDownListQuickSystemSelector.Items.Clear();
				DropDownListQuickSystemSelector.Items.Add("All");
				DataSet dataSet = new DataSet();

				// Fills the first table of a new data set from sqlCyvaTroDataAdapter; only its
				// Systemname column is used below. The quick selector is built only on the first
				// request, not on postbacks.
				mySQLConnect.sqlCyvaTroDataAdapter.Fill(dataSet,"V_MsgList");
				string filterexpression= Session["filterexpression"].ToString();
				// A filter expression without '*' is applied as a DataTable.Select filter, and
				// entries named "syslog" in any letter case are left out. A '*' anywhere means no
				// filter, so every row is listed, "syslog" included. "All" stays the first item
				// either way.
				if(filterexpression.IndexOf('*') == -1)
				{
					DataView mm;
					DataRow[] filteredRows;
					mm = dataSet.Tables[0].DefaultView;
					filteredRows = mm.Table.Select(filterexpression);
					foreach ( DataRow row in filteredRows )
					{
						if(row["Systemname"].ToString().ToLower() != "syslog")
						{
							DropDownListQuickSystemSelector.Items.Add(row["Systemname"].ToString());
						}

					}
				}
				else
				{
					foreach ( DataRow row in dataSet.Tables[0].Rows)
					{
						DropDownListQuickSystemSelector.Items.Add(row["Systemname"].ToString());
					}
				}
				// On the first request the master grid has no rows yet, so the save step finds
				// nothing and the stored selection is not touched.
				LoadDataGridMain(true);
			}
			// The header check box, which drives the bulk branch of ButtonAcknowledge_Click, is
			// enabled only for the exact security reference "Administrator". Any exception while
			// reading the header row is swallowed.
			try
			{
				CheckBox HeaderCheckBox = (CheckBox) GridViewMaster.HeaderRow.FindControl("HeaderCheckBox");
				if(HeaderCheckBox != null)
				{
					if (Session["pSecurityReference"].ToString() == "Administrator")
					{
						HeaderCheckBox.Enabled = true;
					}
					else
					{
						HeaderCheckBox.Enabled = false;
					}
				}
				
			}
			catch {}
		}
	
		/// <summary>
		/// Empty override so that GetContentHash can call RenderControl on the grid outside the
		/// normal page render. The base method would check that the control sits inside a server
		/// form and throw.
		/// </summary>
		override public void VerifyRenderingInServerForm(Control control) 
		{
		}

		/// <summary>
		/// Builds a Base64 SHA-1 fingerprint of the master grid's rendered HTML. LoadDataGridMain
		/// compares it with the value kept in Session["Hash"] to tell whether the displayed content
		/// changed since the previous load.
		/// </summary>
		private string GetContentHash()
		{
			XmlSerializer Serializer = new XmlSerializer(typeof(string));
			StringBuilder sb = new StringBuilder();
			System.IO.StringWriter SW = new System.IO.StringWriter(sb,CultureInfo.InvariantCulture);
			
			HtmlTextWriter HTM = new HtmlTextWriter(SW);
			// Renders the grid as it is bound at this moment, so this must run after DataBind in
			// LoadDataGridMain.
			GridViewMaster.RenderControl(HTM);

			MemoryStream MS = new MemoryStream();

			// The HTML string is XML-serialized before hashing, so the hash covers the serialized
			// bytes rather than the raw text. The same HTML always yields the same bytes, which is
			// all the comparison needs.
			Serializer.Serialize(MS,sb.ToString());
			byte[] Bytes = MS.ToArray();
			SHA1CryptoServiceProvider SHA1= new SHA1CryptoServiceProvider();
			byte[] Hash = SHA1.ComputeHash(Bytes);
			string Content = Convert.ToBase64String(Hash);
			SHA1.Clear();
			SHA1.Dispose();

			HTM.Close();
			HTM.Dispose();
			SW.Close();
			SW.Dispose();
			MS.Close();
			MS.Dispose();

			return Content;
		}

		/// <summary>
		/// Central reload: chooses the stored procedure from session state, optionally saves the
		/// child-grid check boxes, fills and binds the master grid (which reloads every child
		/// grid), rebuilds the system drop-down, checks for changed data and syncs the radio
		/// buttons. reloadDatabase controls only the saving of the selection; the database is
		/// queried on every call.
		/// </summary>
		private void LoadDataGridMain(Boolean reloadDatabase)
		{
			Int32	mSearchMode;
			string sortMode;

			// Record mode from the session: 0 current, 1 acknowledged and 2 solved, as the radio
			// handlers and the radio block at the end of this method use them. A non-numeric value
			// throws.
			mSearchMode = Int32.Parse(Session["DefaultRecordset"].ToString());

			// Tables, rows and earlier parameters are cleared so the fill below starts empty and
			// no parameter from a previous call is sent again.
			this.mySQLConnect.mySQLDataSet.Tables.Clear();
			this.mySQLConnect.mySQLDataSet.Clear();
			this.mySQLConnect.sqlMsgListDataAdapter.SelectCommand.Parameters.Clear();

			// The sort mode defaults to a resource value and is replaced by the session entry that
			// DropDownListSortSystems_SelectedIndexChanged writes. It only chooses which stored
			// procedure runs.
			sortMode = ResourceStrings.LookupString(2117593990);
			if (Session[ResourceStrings.LookupString(2117594003)] != null)
			{
				sortMode = Session[ResourceStrings.LookupString(2117594003)].ToString();
			}

			//Get the data from the DataBase with the selected parameters.
			if (mSearchMode == 0 || mSearchMode == 1)
			{
				//show Current non acknowledged or Acknowledged messages
				if (sortMode == ResourceStrings.LookupString(2117593990))
				{
					// Modes 0 and 1 share a procedure and differ only by the @SearchMode value
					// added below.
					this.mySQLConnect.sqlMsgListDataAdapter.SelectCommand.CommandText = "stored_V_MsgList_inside_boughtin";
				}
				else
				{
					this.mySQLConnect.sqlMsgListDataAdapter.SelectCommand.CommandText = ResourceStrings.LookupString(2117593269);
				}
				this.mySQLConnect.sqlMsgListDataAdapter.SelectCommand.Parameters.AddWithValue("@SearchMode", mSearchMode);
			}

			//Check if viewall is active
			if (Session["viewall"] != null && Session["viewall"].ToString() == "1")
			{
				// When the view-all flag is "1", it overrides the command text chosen above. The
				// Solved radio sets this flag together with mode 2, for which no @SearchMode
				// parameter is added.
				if (sortMode == ResourceStrings.LookupString(2117593990))
				{
					this.mySQLConnect.sqlMsgListDataAdapter.SelectCommand.CommandText = "stored_V_MsgList_ALL";
				}
				else
				{
					this.mySQLConnect.sqlMsgListDataAdapter.SelectCommand.CommandText = "SP_V_MsgList_ALL";
				}
			}

			// Saves which child rows are checked before DataBind rebuilds the rows. Each child row
			// adds one entry: its message ID label when checked, otherwise Boolean.FalseString,
			// which never equals a message ID when LoadDataGridChild compares them.
			if (reloadDatabase == true)
			{
				ArrayList 	templist = new ArrayList();

				// Store current selections
				foreach(GridViewRow myRow in  GridViewMaster.Rows)
				{
					DataGrid DataGridChild = (DataGrid) myRow.FindControl("DataGridChild");
					foreach(DataGridItem myChildRow in DataGridChild.Items)
					{
						HtmlInputCheckBox foundCheckbox = myChildRow.FindControl("Checkbox1") as HtmlInputCheckBox;
						if (foundCheckbox != null && foundCheckbox.Checked)
						{
							Label myLabel = myChildRow.FindControl("LabelMessageID") as Label;
							templist.Add(myLabel.Text);
						}
						else
						{
							templist.Add(System.Boolean.FalseString);
						}
					}
					// The list is kept in the session and read back in LoadDataGridChild while the
					// master grid rebinds below.
					Session["currentSelectionSaved"] = templist;
				}
			}
			// Fills a new table in the cleared data set; everything below reads Tables[0].
			mySQLConnect.sqlMsgListDataAdapter.Fill(mySQLConnect.mySQLDataSet);

			// Must filter on exact name etc
			string filterExpr= Session["filterexpression"].ToString(); 
			if (mySQLConnect.mySQLDataSet.Tables[0].Rows.Count > 0 )
			{
				GridViewMaster.Visible = true;
				PanelOK.Visible = false;
				// Same rule as in Page_Load: a filter expression without '*' becomes the view's
				// RowFilter, and with '*' the whole table is shown.
				if(filterExpr.IndexOf('*') == -1)
				{
					mySQLConnect.mySQLDataSet.Tables[0].DefaultView.RowFilter = filterExpr;
					GridViewMaster.DataSource = mySQLConnect.mySQLDataSet.Tables[0].DefaultView;
				}
				else
				{
					GridViewMaster.DataSource = mySQLConnect.mySQLDataSet.Tables[0].DefaultView;
				}
				// The master page index comes from a resource-named session key. If reading it or
				// binding throws, binding is retried on page 0. Binding raises
				// GridViewMaster_RowDataBound for each row, so the child grids load inside this
				// call.
				try
				{
					GridViewMaster.PageIndex = int.Parse(Session[ResourceStrings.LookupString(2117592727)].ToString());
					GridViewMaster.DataBind();
				}
				catch
				{
					GridViewMaster.PageIndex = 0;
					GridViewMaster.DataBind();
				}
				// zero out the system select dropdown
				DropDownListSystems.Items.Clear();
			
				// The system drop-down is filled from the underlying table, in table order, with
				// the same filter as the view; each matching row adds one item.
				DataView histView = (DataView) GridViewMaster.DataSource;			
				if(filterExpr.IndexOf('*') == -1)
				{
					DataRow[] filteredRows;
					filteredRows = histView.Table.Select(filterExpr);
					foreach(DataRow row in filteredRows)
					{
						DropDownListSystems.Items.Add(row["Systemname"].ToString());
					}
				}
				else
				{
					foreach(DataRow row in histView.Table.Rows)
					{
						DropDownListSystems.Items.Add(row["Systemname"].ToString());
					}
				}
				// Sorting happens before the placeholder is inserted, so "Select a system" stays
				// at index 0, which DropDownListSystems_SelectedIndexChanged treats as no
				// selection.
				SortDropDownList(DropDownListSystems);
				DropDownListSystems.Items.Insert(0, "Select a system");
				DropDownListSystems.Enabled = true;
				DropDownListSortSystems.Enabled = true;
			}
			else
			{
				// With no rows, the grid is hidden, the OK panel is shown instead and both system
				// drop-downs are disabled.
				PanelOK.Visible = true;
				GridViewMaster.Visible = false;
				DropDownListSystems.Enabled  = false;
				DropDownListSortSystems.Enabled = false;
			}

			#region update_latest_timestamp

			// Opens the shared connection only if it is closed, reads the first row of
			// sqlGetLatest and takes its "latest" column as the time of the newest data. An empty
			// result makes the column read throw.
			if (mySQLConnect.sqlConnection.State == System.Data.ConnectionState.Closed)
				mySQLConnect.sqlConnection.Open();
			SqlDataReader dr;
			dr = mySQLConnect.sqlGetLatest.ExecuteReader();
			dr.Read();
			DateTime latest = (DateTime)dr["latest"];
			DateTime previous = DateTime.Parse(Session["LatestUpdate"].ToString());
			//if same latest time then add milliseconds
			previous = previous.AddMilliseconds(latest.Millisecond);
			mySQLConnect.sqlConnection.Close();

				// A changed fingerprint plays the alert sound only when an earlier one is stored,
				// so the first load of a session is silent. The lock and acknowledge handlers
				// remove the stored hash before reloading, so changes they make themselves do not
				// sound.
				string currentHash = GetContentHash();
				if(Session["Hash"] != null)
				{
					string myCachedHash = Session["Hash"].ToString();
					if(currentHash != myCachedHash)
					{
						jsKlaxon();
					}
				}
				// Session.Add replaces an existing value, so the stored hash always belongs to the
				// grid just rendered.
				Session.Add("Hash", currentHash);

			// Stored as a DateTime, and the label shows it through its default string conversion.
			SetSessionVariable("LatestUpdate", latest);
			LabelLastUpdate.Text = "Last Update: " +Session["LatestUpdate"];

			// When the newest data is an hour or more older than the server clock, a progress
			// image is added next to the update label. The loop over PanelTop looks for the
			// image's ID, so it is added at most once per panel.
			if(latest <= DateTime.Now.AddHours(-1))
			{
				Boolean markerPresent = false;
				foreach (Control control in PanelTop.Controls)
				{
					if (control.ID == "ctrlHitWaitBox1")
					{ 
						markerPresent = true;
						break;
					}
				}
				if (markerPresent == false)
				{
					Image hourglass = new Image();
					hourglass.ImageUrl = "HitWaitControl/ProgressBar_Small.gif";
					hourglass.ToolTip = "No updates recently ...";
					hourglass.ID = "ctrlHitWaitBox1";
					PanelTop.Controls.Add(hourglass);
					LabelLastUpdate.ToolTip = "No updates recently ...";
				}
			}
			#endregion update_latest_timestamp

			// Control RadioButtons Selection
			if(mSearchMode == 2)
			{
				// Brings the radio buttons in line with the mode kept in the session; a mode other
				// than 0, 1 or 2 leaves them unchanged.
				RadioButtonSelectAcknowledged.Checked = false;
				RadioButtonSelectCurrent.Checked = false;
				RadioButtonSelectSolved.Checked = true;

			}
			if(mSearchMode == 1)
			{
				RadioButtonSelectAcknowledged.Checked = true;
				RadioButtonSelectCurrent.Checked = false;
				RadioButtonSelectSolved.Checked = false;
			}
			if(mSearchMode == 0)
			{
				RadioButtonSelectAcknowledged.Checked = false;
				RadioButtonSelectSolved.Checked = false;
				RadioButtonSelectCurrent.Checked = true;
			}

			RemoveSelectionFrame();
		}

		/// <summary>
		/// Registers a startup script that plays a sound through a page element named MyPlayer. For
		/// browsers reporting as "IE", that element is expected in the page markup. For others, an
		/// EMBED element with that name is written straight to the response, which places it ahead
		/// of the rendered page.
		/// </summary>
		private void jsKlaxon()
		{
			string server_agent = Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture);
			StringBuilder sb = new StringBuilder();
			if (server_agent == "IE")//for IE
			{
				sb.Append(System.Environment.NewLine + "var Sound;" + System.Environment.NewLine);
				sb.Append("if (Sound != null ) Sound.loop = 0;" + System.Environment.NewLine);
				sb.Append("Sound = document.MyPlayer;" + System.Environment.NewLine);
				sb.Append("Sound.play();" + System.Environment.NewLine);
			}
			else //for others
			{
				Response.Write(System.Environment.NewLine + "<EMBED id=MyPlayer enablejavascript=TRUE height=0 width=0 type=audio/wav src=asx2443532k7dma34/chatsmsg.wav VOLUME=0 AUTOSTART=FALSE name=\"MyPlayer\" border=0></EMBED>" + System.Environment.NewLine);
				sb.Append(System.Environment.NewLine + "var Sound;" + System.Environment.NewLine);
				sb.Append("Sound = document.MyPlayer;" + System.Environment.NewLine);
				sb.Append("Sound.play();" + System.Environment.NewLine);
			}
			// The fixed key means only one sound script is registered per request, even if this
			// runs more than once.
			ClientScript.RegisterStartupScript(this.GetType(), "AgentLogSound", sb.ToString());
		}

		/// <summary>
		/// Registers the script kept in Application["Script"] only when the Current radio is
		/// checked and nothing is registered yet under its resource key; otherwise nothing happens.
		/// </summary>
		private void RemoveSelectionFrame()
		{
			if (RadioButtonSelectCurrent.Checked && (Application["Script"] != null) && !ClientScript.IsStartupScriptRegistered(ResourceStrings.LookupString(2117535705)))
				ClientScript.RegisterStartupScript(this.GetType(), ResourceStrings.LookupString(2117535705), Application["Script"].ToString());
		}
		/// <summary>
		/// Queries and binds the message history of one system into myDataGrid. The command text is
		/// a resource prefix plus a suffix chosen by the session sort column, and the message, mode
		/// and date parameters are set before the fill. It refills the shared DataSetDatagridMain
		/// and binds before returning. reloadDatabase true re-checks the rows listed in the saved
		/// selection.
		/// </summary>
		private void LoadDataGridChild(Boolean reloadDatabase, DataGrid myDataGrid, string myMessage)
		{
			Int32 mSearchMode;
			string SQLPartLeft;
			string tableName;
			string orderBy;

			SQLPartLeft = ResourceStrings.LookupString(2117592866);
			tableName = "TableMessages";
			// With the view-all flag, the table name and the query prefix both switch to other
			// resource values, and the table name is also used inside the sort suffix below.
			if (Session["viewall"] != null && Session["viewall"].ToString() == "1")
			{
				tableName = ResourceStrings.LookupString(2117563503);
				SQLPartLeft = ResourceStrings.LookupString(2117592453);
			}
			orderBy = string.Empty;

			RegisterStartupselectionScript();

			mSearchMode = Int32.Parse(Session["DefaultRecordset"].ToString());
			SqlCommand historyCommand = mySQLConnect.sqlDetailHistoryDataAdapter.SelectCommand;
			historyCommand.Parameters[ResourceStrings.LookupString(2117564976)].Value = myMessage;
			historyCommand.Parameters[ResourceStrings.LookupString(2117544546)].Value = mSearchMode;
			// The date parameter is five years before now in mode 0. Otherwise it is now minus the
			// number of days in an application setting; with a setting of 30, it is 30 days before
			// now.
			if (mSearchMode == 0)
			{
				historyCommand.Parameters[ResourceStrings.LookupString(2117544522)].Value = DateTime.Now.AddYears(-5);
			}
			else
			{
				historyCommand.Parameters[ResourceStrings.LookupString(2117544522)].Value = DateTime.Now.AddDays(-1 * int.Parse(Application[ResourceStrings.LookupString(2117539609)].ToString()));
			}

			// Only sort columns 3 to 8 and 10 add a suffix; any other number leaves orderBy empty,
			// so the query text is the prefix alone. SortDirection is appended as stored, "ASC" or
			// "DESC" as DataGridMain_SortCommand sets it.
			switch (int.Parse(Session["SortColumn"].ToString()))
			{
				case 3:
					orderBy = ResourceStrings.LookupString(2117563364) + tableName + ResourceStrings.LookupString(2117592034) + Session["SortDirection"].ToString();
					break;
				case 4:
					orderBy = ResourceStrings.LookupString(2117592048) + Session["SortDirection"].ToString();
					break;
				case 5:
					orderBy = ResourceStrings.LookupString(2117563364) + tableName + ResourceStrings.LookupString(2117591977) + Session["SortDirection"].ToString();
					break;
				case 6:
					orderBy = ResourceStrings.LookupString(2117563364) + tableName + ResourceStrings.LookupString(2117591994) + Session["SortDirection"].ToString();
					break;
				case 7:
					orderBy = ResourceStrings.LookupString(2117563364) + tableName + ResourceStrings.LookupString(2117591951) + Session["SortDirection"].ToString();
					break;
				case 8:
					orderBy = ResourceStrings.LookupString(2117563364) + tableName + ResourceStrings.LookupString(2117591961) + Session["SortDirection"].ToString();
					break;
				case 10:
					orderBy = ResourceStrings.LookupString(2117563364) + tableName + ResourceStrings.LookupString(2117591919) + Session["SortDirection"].ToString();
					break;
			}
			historyCommand.CommandText = SQLPartLeft + orderBy;

			// All tables are dropped before the fill, so each call starts from an empty
			// "TableMessages". The previous child grid has already been bound by then.
			if (DataSetDatagridMain.Tables["TableMessages"] !=null)
			{
				DataSetDatagridMain.Tables["TableMessages"].Clear();
			}				
			DataSetDatagridMain.Tables.Clear();
			mySQLConnect.sqlDetailHistoryDataAdapter.Fill(DataSetDatagridMain,"TableMessages");
			myDataGrid.DataSource = DataSetDatagridMain.Tables["TableMessages"];


			// The stored row count is mirrored into the drop-down so it shows the size in effect;
			// the values 5 to 100 map to indexes 0 to 7.
			int pageSize = int.Parse(Session["DefaultRowCount"].ToString());
			switch (pageSize)
			{
				case 5:
					DropDownListSelectRowcount.SelectedIndex = 0;
					break;
				case 10:
					DropDownListSelectRowcount.SelectedIndex = 1;
					break;
				case 15:
					DropDownListSelectRowcount.SelectedIndex = 2;
					break;
				case 20:
					DropDownListSelectRowcount.SelectedIndex = 3;
					break;
				case 30:
					DropDownListSelectRowcount.SelectedIndex = 4;
					break;
				case 40:
					DropDownListSelectRowcount.SelectedIndex = 5;
					break;
				case 50:
					DropDownListSelectRowcount.SelectedIndex = 6;
					break;
				case 100:
					DropDownListSelectRowcount.SelectedIndex = 7;
					break;
				// Any row count not in the list is treated as "All". This grid's page size becomes
				// its own row count, at least 1; the stored value stays as it is for the next grid.
				// The "150" set by the drop-down ends here too.
				default:
					//select All
					DropDownListSelectRowcount.SelectedIndex = 8;
					pageSize = Math.Max(1, DataSetDatagridMain.Tables["TableMessages"].Rows.Count);
					break;
			}

			// The child page number comes from the single session key pagenum, shared by every
			// child grid. If binding at that page throws, for instance because this grid has fewer
			// pages, the grid is bound again on page 0.
			myDataGrid.PageSize = pageSize;
			try
			{
				myDataGrid.CurrentPageIndex = int.Parse(Session["pagenum"].ToString());
				myDataGrid.DataBind();
			}
			catch
			{
				myDataGrid.CurrentPageIndex = 0;
				myDataGrid.DataBind();
			}


			//Restore the saved selection
			if (reloadDatabase == true && Session["currentSelectionSaved"] != null)
			{
				// Every saved entry is compared with every row's ID label. A match checks the box
				// and gives the row the selected style from a resource.
				ArrayList savedSelection = (ArrayList) Session["currentSelectionSaved"];

				foreach(DataGridItem myRow in  myDataGrid.Items)
				{
					for(int ii=0; ii<savedSelection.Count; ii++)
					{
						Label myLabel = myRow.FindControl("LabelMessageID") as Label;
						if (savedSelection[ii].ToString() == myLabel.Text)
						{
							HtmlInputCheckBox foundCheckbox = myRow.FindControl("Checkbox1") as HtmlInputCheckBox;
							foundCheckbox.Checked = true;
							myRow.CssClass = ResourceStrings.LookupString(2117591923);
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the selection-frame script from an embedded resource and registers it once per
		/// request under the key "SelectionScript". The resource is read on every call, even when
		/// the script is already registered.
		/// </summary>
		private void RegisterStartupselectionScript()
		{
			string SelectionScript = unit_aspnetFunctions.GetEmbeddedResource("cyvatro.net.HitWaitControl.SelectionFrame.txt");

			if (!ClientScript.IsStartupScriptRegistered("SelectionScript"))
				ClientScript.RegisterStartupScript(this.GetType(), "SelectionScript", SelectionScript.ToString());
		}
		
		/// <summary>
		/// Closes and disposes the request's connection at unload, so connections left open by
		/// handlers do not outlive the request.
		/// </summary>
		protected override void OnUnload(EventArgs e)
		{
			mySQLConnect.sqlConnection.Close();
			mySQLConnect.sqlConnection.Dispose();
		}

		#endregion

		/// <summary>
		/// InitializeComponent runs before base.OnInit. The database context is created here,
		/// outside design time, so it exists before Page_Load and every event handler.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			if (this.DesignMode)
				return;
			mySQLConnect = new DatabaseContext(Application["GUIT_CONNSTRING"].ToString());
		}


		#region Buttons

		/// <summary>
		/// Shared by the lock and unlock buttons: a sender Button with CommandName "Lock" locks,
		/// and any other Button unlocks. Checked messages locked by someone else are skipped and
		/// reported after the reload.
		/// </summary>
		protected void ButtonLock_Click(object sender, System.EventArgs e)
		{
			// Removing the stored hash makes the reload below skip the alert sound for changes
			// this user makes.
			Session.Remove("Hash");

			foreach(GridViewRow mainRow in  GridViewMaster.Rows)
			{
				DataGrid DataGridChild = (DataGrid) mainRow.FindControl("DataGridChild");
				int myLockCount = 0;
				Boolean atLeastOneStillLockedByOthers = false; 
				foreach(DataGridItem childRow in DataGridChild.Items)
				{
					HtmlInputCheckBox foundCheckbox = childRow.FindControl("Checkbox1") as HtmlInputCheckBox;
					if (foundCheckbox != null && foundCheckbox.Checked)
					{
						// A message counts as locked by another user when its LabelAMR text is
						// "YES" and its lower-cased locked-by text does not contain this user's
						// "Full_Username\f_short_FirstName" token. Example: locked-by "dept\op1"
						// with session values "DEPT" and "Op1" matches, so users may change their
						// own locks.
						if(((Label)childRow.FindControl("LabelAMR")).Text.ToUpper(CultureInfo.InvariantCulture) == "YES" &&
							((Label)childRow.FindControl("mLockedBy")).Text.ToLower(CultureInfo.InvariantCulture).IndexOf(
								Session["Full_Username"].ToString().ToLower(CultureInfo.InvariantCulture) + @"\" + 
								Session["f_short_FirstName"].ToString().ToLower(CultureInfo.InvariantCulture)) == -1)
						{
							atLeastOneStillLockedByOthers = true; /* already locked by something else. */
							continue;
						}

						int messageId = int.Parse(((Label)childRow.FindControl("LabelMessageID")).Text);
						mySQLConnect.sqlCmdUpdateMsgState.Parameters["@MessageID"].Value = messageId.ToString();
						if ((sender is System.Web.UI.WebControls.Button))
						{
							if (((System.Web.UI.WebControls.Button)sender).CommandName == "Lock")
							{
								// The lock flag is sent as the character '1' or '0'. The same user
								// token goes to @LockedBy for both lock and unlock.
								mySQLConnect.sqlCmdUpdateMsgState.Parameters["@mLock"].Value = '1';
							}
							else
							{
								mySQLConnect.sqlCmdUpdateMsgState.Parameters["@mLock"].Value = '0';
							}
						}
						mySQLConnect.sqlCmdUpdateMsgState.Parameters["@LockedBy"].Value = Session["Full_Username"].ToString() + @"\" + Session["f_short_FirstName"].ToString();
						if (mySQLConnect.sqlConnection.State != System.Data.ConnectionState.Open)
						{
							mySQLConnect.sqlConnection.Open();
						}
						// Exactly one affected row counts as success. Any other count is logged as
						// a warning naming the command and message ID, and the loop moves on to
						// the next row.
						if (mySQLConnect.sqlCmdUpdateMsgState.ExecuteNonQuery() != 1)
						{
							unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538955), "Command " + ((Button)sender).CommandName + " failed for MessageId " + messageId, EventLogEntryType.Warning, 10);

						}
						else
						{
							//increment only after success
							myLockCount ++;
						}
					}
				}
				mySQLConnect.sqlConnection.Close();
				mySQLConnect.sqlConnection.Open();
				if (mySQLConnect.sqlConnection.State == System.Data.ConnectionState.Open)
				{
					mySQLConnect.sqlConnection.Close();
				}
				// After each master row's children are processed, the data set is cleared and the
				// page reloaded without saving the selection. If any row was skipped, the warning
				// is written and the handler returns at this point.
				DataSetDatagridMain.Clear();
				LoadDataGridMain(false);

				if(atLeastOneStillLockedByOthers)
				{
					PageWriter.WriteResource("Warning: Attempted to take a message lock for a Message already locked by someone else!");
					return;
				}
			}
		}

		/// <summary>
		/// Opens the search page in a new window, choosing the page by browser, then reloads the
		/// grid without saving the selection.
		/// </summary>
		protected void ImageButtonSearchCyvaTro_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE")
			{
				ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script type=\"text/javascript\">window.open('frm_browser_main.aspx','CyvaTro','menubar=0,resizable=1,scrollbars=1');</script>");
			}
			else
			{
				ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script type=\"text/javascript\">window.open('frm_browser_other_main.aspx','CyvaTro','menubar=0,resizable=1,scrollbars=1');</script>");
			}
			//Update Datagrid in Main Page
			LoadDataGridMain(false);
		}

		/// <summary>
		/// The indexes 0–8 map to 5, 10, 15, 20, 30, 40, 50, 100 and 150 rows. LoadDataGridChild
		/// treats 150 as "All" and uses each grid's row count as its page size.
		/// </summary>
		protected void DropDownListSelectRowcount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Maps the selected index to a stored row count; an index outside 0 to 8 leaves the
			// stored value unchanged.
			int recountselectedIndex = DropDownListSelectRowcount.SelectedIndex;

			switch (recountselectedIndex)
			{
				case 0:
					SetSessionVariable("DefaultRowCount" , "5");
					break;
				case 1:
					SetSessionVariable("DefaultRowCount","10");
					break;
				case 2:
					SetSessionVariable("DefaultRowCount","15");
					break;
				case 3:
					SetSessionVariable("DefaultRowCount","20");
					break;
				case 4:
					SetSessionVariable("DefaultRowCount","30");
					break;
				case 5:
					SetSessionVariable("DefaultRowCount","40");
					break;
				case 6:
					SetSessionVariable("DefaultRowCount","50");
					break;
				case 7:
					SetSessionVariable("DefaultRowCount","100");
					break;
				case 8:
					SetSessionVariable("DefaultRowCount","150");
					break;
			}
			// Passing true saves the checked boxes so they survive the new page size.
			LoadDataGridMain(true);
		}

		protected void ButtonAcknowledge_Click(object sender, System.EventArgs e)
		{
			// As in ButtonLock_Click, changes made here should not play the alert sound.
			Session.Remove("Hash");

			// The header box is a WebControls CheckBox, as Page_Load reads it.
			CheckBox ctrl = (CheckBox) GridViewMaster.HeaderRow.FindControl("HeaderCheckBox");
			// A checked header box runs one command, sqlCmdUpdateLastUser, with this user's token,
			// instead of handling rows one by one; the individual row boxes are then ignored.
			if (ctrl.Checked)
			{
				if (mySQLConnect.sqlConnection.State != System.Data.ConnectionState.Open)
				{
					mySQLConnect.sqlConnection.Open();
				}
				mySQLConnect.sqlCmdUpdateLastUser.Parameters.Clear();
				mySQLConnect.sqlCmdUpdateLastUser.Parameters.AddWithValue("@ModifiedUser", Session["Full_Username"].ToString() + @"\" + Session["f_short_FirstName"].ToString());

				int rowsaffected = mySQLConnect.sqlCmdUpdateLastUser.ExecuteNonQuery();
				// Only -1 is treated as failure. Any other count, 0 included, is reported as the
				// number of acknowledged messages.
				if (rowsaffected == -1)
				{
					unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117591345), EventLogEntryType.Warning, 10);
					PageWriter.WriteResource("Error acknowledging all Messages from your selected systems");
				}
				else
				{
					PageWriter.WriteResource(String.Format("Succesful acknowledged {0} messages from your selected systems", rowsaffected));
				}

				// The header box is cleared so the next postback does not run the bulk command
				// again.
				ctrl.Checked = false;
				DataSetDatagridMain.Clear();
				LoadDataGridMain(false);
			}
			else
			{
				foreach(GridViewRow mainRow in  GridViewMaster.Rows)
				{
					DataGrid DataGridChild = (DataGrid) mainRow.FindControl("DataGridChild");
					int myAcknowledgeCount = 0;
					Boolean lockedMessageFound = false;
					foreach(DataGridItem childRow in DataGridChild.Items)
					{
						HtmlInputCheckBox foundCheckbox = childRow.FindControl("Checkbox1") as HtmlInputCheckBox;
						if (foundCheckbox != null && foundCheckbox.Checked)
						{
							// Locked rows are never acknowledged and only raise the warning.
							// Unlocked rows are acknowledged only when their status label is one
							// of the listed values; rows with any other status are passed over
							// without a message.
							if(((Label)childRow.FindControl("LabelAMR")).Text.ToUpper(CultureInfo.InvariantCulture) == "YES")
							{
								lockedMessageFound = true;
							}
							else if ( ((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == "AUTO" ||
								((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == ResourceStrings.LookupString(2117590678) ||
								((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == "HOURLY" ||
								((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == "DAILY" ||
								((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == "WEEKLY" ||
								((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == "FOUR_DAILY" ||
								((Label)childRow.FindControl("LabelStatus")).Text.ToUpper(CultureInfo.InvariantCulture) == "SEND_COMMAND")
							{
								int messageId =  int.Parse(((Label)childRow.FindControl("LabelMessageID")).Text);
								mySQLConnect.sqlCmdAcknowledgeMsg.Parameters["@MessageID"].Value =  messageId.ToString();
								mySQLConnect.sqlCmdAcknowledgeMsg.Parameters["@ModifiedUser"].Value = Session["Full_Username"].ToString() + @"\" + Session["f_short_FirstName"].ToString();
								if (mySQLConnect.sqlConnection.State != System.Data.ConnectionState.Open)
								{
									mySQLConnect.sqlConnection.Open();
								}
								// As with locking, exactly one affected row means success; any
								// other count is logged and the loop continues.
								if (mySQLConnect.sqlCmdAcknowledgeMsg.ExecuteNonQuery() != 1)
								{
									unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538955), "Unable to Acknowledge message " +  messageId.ToString(), EventLogEntryType.Warning, 10);
								}
								else
								{
									myAcknowledgeCount++;
								}
							}
						}
					}
					// The connection is closed and the grid reloaded after each master row, and
					// the locked-message warning is written per master row, so it can appear more
					// than once.
					if (mySQLConnect.sqlConnection.State == System.Data.ConnectionState.Open)
					{
						mySQLConnect.sqlConnection.Close();
					}
					DataSetDatagridMain.Clear();
					LoadDataGridMain(false);
					if (lockedMessageFound)
					{
						PageWriter.WriteResource(ResourceStrings.LookupString(2117590985));
					}
				}
			}
		}


		/// <summary>
		/// Acknowledged mode: the three action buttons are disabled, view-all is cleared, the mode
		/// follows this radio's state and the child page returns to 0 before reloading.
		/// </summary>
		protected void RadioButtonSelectAcknowledged_CheckedChanged(object sender, System.EventArgs e)
		{
			//if Acknowledged is selected it is not possible to Acknowledge Messages and Lock/Unlock so this buttons will be disabled
			ButtonAcknowledge.Enabled = false;
			ButtonLock.Enabled = false;
			ButtonUnlock.Enabled = false;
			// Sets viewall to prevent and odd behaviour that happened if acknowledgment window was being 
			// shown when clicked "Acknowledged" radio button,
			// the acknowledge window appeared again
			this.SetSessionVariable("viewall","0");
			if (RadioButtonSelectAcknowledged.Checked)
			{
				SetSessionVariable("DefaultRecordset", "1");
			}
			else
				SetSessionVariable("DefaultRecordset", "0");
			SetSessionVariable("pagenum", "0");
			LoadDataGridMain(false);
		}

		/// <summary>
		/// Current mode: enables the actions and resets both the child page key and the master page
		/// key before reloading. The mode is taken from the Acknowledged radio, so it becomes 0
		/// unless that radio is also checked.
		/// </summary>
		protected void RadioButtonSelectCurrent_CheckedChanged(object sender, System.EventArgs e)
		{
			//if Current is selected it is possible to Acknowledge Messages and Lock/Unlock so this buttons will be enabled
			ButtonAcknowledge.Enabled = true;
			ButtonLock.Enabled = true;
			ButtonUnlock.Enabled = true;
			// Sets viewall to prevent and odd behaviour that happened if acknowledgment window was being 
			// shown when clicked "Acknowledged" radio button,
			// the acknowledge window appeared again
			this.SetSessionVariable("viewall","0");
			if (RadioButtonSelectAcknowledged.Checked)
			{
				SetSessionVariable("DefaultRecordset", "1");
			}
			else
				SetSessionVariable("DefaultRecordset", "0");
			SetSessionVariable("pagenum", "0");
			
			// This is the resource key under which LoadDataGridMain reads the master page index.
			SetSessionVariable(ResourceStrings.LookupString(2117592727), "0");
			LoadDataGridMain(false);
		}

		/// <summary>
		/// Refreshs the CyvaTro window
		/// </summary>
		protected void ButtonUpdateNow_Click(object sender, System.EventArgs e)
		{
			LoadDataGridMain(true);
		}
		#endregion
		#region Acknowledgement form and ClickLinkSystem
		/// <summary>
		/// Options added to do stuff when you click a message, this opens the new window for Acknowledgement and writing comments.
		/// </summary>
		public void ClickLinkDescription(object sender, CommandEventArgs e)
		{
			// Runs when a message description is clicked. CommandName must hold an integer, which
			// is stored in Session["Set"]. CommandArgument holds the status that decides which
			// detail page opens.
			RegisterStartupselectionScript();

			try
			{
				string selectCommand= e.CommandArgument.ToString();
				int valueSet = int.Parse(e.CommandName.ToString());
				//set values on the server variables so acknowledgement form can read it
				SetSessionVariable("Set", valueSet);
				// Task statuses such as "AUTO" or "WEEKLY" open the task-details page in the
				// window "CyvaTroGui"; any other status opens the message-details page in
				// "CyvaTro". Each case has one page for browsers reporting as "IE" and one for all
				// others.
				if (selectCommand.ToUpper(CultureInfo.InvariantCulture) == "AUTO" | selectCommand.ToUpper(CultureInfo.InvariantCulture) == "HOURLY" | selectCommand.ToUpper(CultureInfo.InvariantCulture) == "DAILY"| selectCommand.ToUpper(CultureInfo.InvariantCulture) == "FOUR_DAILY" | selectCommand.ToUpper(CultureInfo.InvariantCulture) == "WEEKLY" | selectCommand.ToUpper(CultureInfo.InvariantCulture) == "SEND_COMMAND")
				{
					if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE")
					{
						ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script type=\"text/javascript\">window.open('frm_browser_task_details.aspx?','CyvaTroGui','menubar=0,resizable=1,scrollbars=1');</script>");
					}
					else
					{
						ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script type=\"text/javascript\">window.open('frm_browser_task_details_other.aspx?','CyvaTroGui','menubar=0,resizable=1,scrollbars=1');</script>");
					}
				}
				else
				{
					if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE")
					{
						ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script type=\"text/javascript\">window.open('frm_browser_msg_details.aspx','CyvaTro','menubar=0,resizable=1,scrollbars=1');</script>");
					}
					else
					{
						ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script type=\"text/javascript\">window.open('frm_browser_other_msg_details.aspx','CyvaTro','menubar=0,resizable=1,scrollbars=1');</script>");
					}
				}
			}
			catch
			{
				// A non-integer CommandName ends here with a generic error text.
				PageWriter.WriteResource("There was an error");
			}
		}

		protected void ButtonClose_Click(object sender, System.EventArgs e) 
		{
			// Reloads the grid named "DataGridMain", looked up from the page. The message key is
			// the text of that grid's first description link, and the saved selection is not
			// restored.
			DataGrid dataGridMain = (DataGrid) this.FindControl("DataGridMain");
			LoadDataGridChild(false ,dataGridMain, CleanMyMessage(dataGridMain));
		}

		/// <summary>
		/// Shows messages from systems that have been set to ignore messages
		/// </summary>
		protected void ImageButtonShowIgnored_Command(object sender, CommandEventArgs e) 
		{	
			// The image button toggles through its CommandName: "Show" builds the list of ignored
			// systems and switches the command to "Hide"; anything else clears the list and
			// switches back to "Show".
			if(e.CommandName.ToUpper(CultureInfo.InvariantCulture) == "SHOW")
			{	
				IgnoredMessages.InnerHtml = "<IMG src='images/showhideMsg.gif' width=\"13\" height=\"15\" alt='Hide'>";
				IgnoredMessages.InnerHtml += "<i>Ignored messages..</i><BR><table frame='box'>";
				IgnoredMessages.Style["border-right"] = "gray 1px solid"; 
				IgnoredMessages.Style["border-bottom"] = "gray 1px solid"; 

				ImageButtonShowIgnored.CommandName = "Hide";
				// The connection is closed and opened again so the reader starts on a freshly
				// opened connection; it is closed once reading ends.
				this.mySQLConnect.sqlConnection.Close();
				this.mySQLConnect.sqlConnection.Open();
				SqlDataReader myReader = this.mySQLConnect.sqlCmdignoredmsgs.ExecuteReader();
				if (myReader.HasRows)
				{
					while(myReader.Read())
					{
						// System name and user are HTML-encoded before going into the markup; the
						// end of each row comes from a resource string.
						IgnoredMessages.InnerHtml += "<tr style=\"white-space:normal;\" bgcolor='white'><td><img src='images/Diskette2.gif' border='0' alt='Save' width='21' height='20'></td><td style=\"white-space:normal;\">" + HttpUtility.HtmlEncode(myReader["Systemname"].ToString()) + "<td style=\"white-space:normal;\">" +  HttpUtility.HtmlEncode(myReader["mUser"].ToString()) + ResourceStrings.LookupString(2117589639);
					}
				}
				this.mySQLConnect.sqlConnection.Close();
				IgnoredMessages.InnerHtml += "</table>";
				IgnoredMessages.InnerHtml += "Return to <b><font color='blue'>List View</font></b>";
			}
			else
			{
				IgnoredMessages.Style["border-right"] = "White 0px solid"; 
				IgnoredMessages.Style["border-bottom"] = "White 0px solid";
				IgnoredMessages.InnerHtml = string.Empty;
				ImageButtonShowIgnored.CommandName = "Show";
			}
			// Passing true saves the checked boxes, so toggling the list keeps the selection.
			LoadDataGridMain(true);
		}

		/// <summary>
		/// Shows one system's history in the frame named "6_1" by storing the system name in the
		/// session and registering a script that navigates that frame. CommandName is checked
		/// against task names, which cannot be selected as systems, and CommandArgument is the
		/// system name.
		/// </summary>
		public void ClickLinkSystem(object sender, CommandEventArgs e)
		{
			DataGrid dataGridMain = (DataGrid) this.FindControl("DataGridMain");
			string selectCommand= e.CommandName.ToString();
			// Some task names must match exactly, while others only need to appear somewhere in
			// the upper-cased command name.
			if (selectCommand.ToUpper(CultureInfo.InvariantCulture) == ResourceStrings.LookupString(2117589579)
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture) == "HOURLY"
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture) == ResourceStrings.LookupString(2117589593)
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture) == ResourceStrings.LookupString(2117589544)
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture) == ResourceStrings.LookupString(2117589555)
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589528))
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture).Contains("FOUR_DAILY")
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589993))
				|| selectCommand.ToUpper(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589990)))
			{
				// A rejected task name writes a message and reloads the grid named "DataGridMain"
				// on the stored page.
				PageWriter.WriteResource("You cannot select a " + selectCommand + " Task as a system");
				LoadDataGridChild(false ,dataGridMain, CleanMyMessage(dataGridMain));
				return;
			}
			string mySystemName= e.CommandArgument.ToString();
			//write to frame 6.1 to search the given system.
			SetSessionVariable("myTargetSystem",mySystemName);
			SetSessionVariable("viewedModally", ResourceStrings.LookupString(2117561746));
			// For "IE", the frame is reached through frames.item; other browsers use indexing.
			// Both scripts then call initiateMenu when the page defines it.
			if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE")
			{
				ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script>parent.frames.item('6_1').location.href='frm_frame_6_1_system_msg_history.aspx'; if (window['initiateMenu'] != null) {initiateMenu();};</script>");
			}
			else
			{
				ClientScript.RegisterStartupScript(this.GetType(), "CyvaTro_ActiveX", "<script>parent.frames['6_1'].location.href='frm_frame_6_1_system_msg_history.aspx'; if (window['initiateMenu'] != null) {initiateMenu();};</script>");
			}
			RegisterStartupselectionScript();
		}


		#region sorting and paging 
		/// <summary>
		/// Every sort click flips the direction, even when a different column is chosen.
		/// SortExpression must be an integer string, because LoadDataGridChild picks the suffix by
		/// it and DataGridMain_ItemDataBound uses it as a header cell index.
		/// </summary>
		protected void DataGridMain_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if (Session["SortDirection"].ToString().ToUpper(CultureInfo.InvariantCulture) == "ASC")
			{
				SetSessionVariable("SortDirection", "DESC");
			}
			else
			{
				SetSessionVariable("SortDirection", "ASC");
			}

			Session["SortColumn"] = e.SortExpression;

			DataGrid dataGridMain = (DataGrid) source;
			// Passing true re-checks the rows in the saved selection.
			LoadDataGridChild(true ,dataGridMain, CleanMyMessage(dataGridMain));
		}

		/// <summary>
		/// All child grids read the same pagenum key. Paging one grid therefore moves every other
		/// child grid to that page the next time it is bound, or to page 0 when it has fewer pages.
		/// </summary>
		protected void DataGridMain_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid dataGridMain = (DataGrid) source;
			dataGridMain.EditItemIndex = -1;
			dataGridMain.CurrentPageIndex = e.NewPageIndex;
			SetSessionVariable("pagenum", e.NewPageIndex.ToString());
			LoadDataGridChild(false ,dataGridMain, CleanMyMessage(dataGridMain));
			RemoveSelectionFrame();
		}

		/// <summary>
		/// Returns the text of the first LinkButtonDescription found depth-first in the grid,
		/// lower-cased and passed through the two span replacements below. Callers use it as the
		/// message key of the history query.
		/// </summary>
		private static string CleanMyMessage(DataGrid dataGridMain)
		{
			//Get system name with no html tags to use it as systemName param
			LinkButton LinkButtonDescription = (LinkButton) FindControlRecursive(dataGridMain, "LinkButtonDescription");
			string mymessage =  LinkButtonDescription.Text.ToLower(CultureInfo.InvariantCulture).Replace("</span>", string.Empty);
			mymessage =  mymessage.Replace("<span class=\"searchFound\">", string.Empty);
			return mymessage;
		}

		protected void DataGridMain_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//Create the page count pager 
			DataGrid senderGrid = (DataGrid) sender;
			// Adds "Page No x of y" to the first pager cell, where x is CurrentPageIndex plus one;
			// page index 2 of 5 pages reads "Page No 3 of 5". The ID check keeps the label from
			// being added twice to the same pager item.
			if(e.Item.ItemType == ListItemType.Pager) 
			{
				int currPageNum = senderGrid.CurrentPageIndex + 1;
				Label pageNum = (Label)e.Item.FindControl("Pagenum");
				if (pageNum == null)
				{
					pageNum = new Label();
					pageNum.ID = "Pagenum";
					pageNum.Font.Size = FontUnit.XXSmall;
					pageNum.Font.Name = "Verdana";
					pageNum.Text = "Page No "+ currPageNum.ToString() + " of " + senderGrid.PageCount.ToString() ;
					TableCell cell2 = e.Item.Cells[0];
					if(cell2 != null)
						cell2.Controls.Add(pageNum);
				}
			}
		}

		protected void DataGridMain_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{		
			
			// The header cell at the session sort column gets a one-character label in the symbol
			// font set here. The character depends on the sort direction and on whether the
			// browser reports as "IE"; a direction other than ASC or DESC leaves the label empty.
			if (e.Item.ItemType == ListItemType.Header) 
			{
				Label newLabelForImage;
				TableCell newHeaderCell;
				newLabelForImage = new Label();
				newLabelForImage.Font.Name = "Wingdings";
				newLabelForImage.Font.Size = FontUnit.XXSmall;
				newLabelForImage.Width = Unit.Pixel(1);
				// A sort column outside the header's cells throws here.
				newHeaderCell = e.Item.Cells[ int.Parse(Session["SortColumn"].ToString())];
				//Get Sort Direction from session
				if (Session["SortDirection"].ToString().ToUpper(CultureInfo.InvariantCulture) == "DESC")
				{
					if(Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE"){
						newLabelForImage.Text = "6";
					}else
					{
						newLabelForImage.Text = "u";
					}					
				}
				if (Session["SortDirection"].ToString().ToUpper(CultureInfo.InvariantCulture) == "ASC")
				{
					if(Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE"){
						newLabelForImage.Text = "5";
					}else
					{
						newLabelForImage.Text = "t";
					}
				}
				if (newHeaderCell != null)
				{
					newHeaderCell.Controls.Add(newLabelForImage);
				}
			}

			// Item and alternating rows get their class image, wrapped texts and lock image. The
			// class image URL is first bound to a class text and then replaced by substring tests.
			// The tests are not exclusive, so the last matching one decides, and a text with no
			// match stays as bound.
			if (e.Item.ItemType == ListItemType.AlternatingItem | e.Item.ItemType == ListItemType.Item)
			{
				// Set Class Image
				Image ClassImage = (Image) e.Item.FindControl("ClassImage");

				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("landscape"))
				{
					ClassImage.ImageUrl = "images/landscape.gif";
					ClassImage.AlternateText = "Setup";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("vitruvio"))
				{
					ClassImage.ImageUrl = "images/vitruvio.png";
					ClassImage.AlternateText = "Vitruvio";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_cluster"))
				{
					ClassImage.ImageUrl = "images/cluster.gif";
					ClassImage.AlternateText = "Neutron Cluster";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_el"))
				{
					ClassImage.ImageUrl = "images/Diskette.gif";
					ClassImage.AlternateText = "Toner Low";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_e-mail"))
				{
					ClassImage.ImageUrl = "images/n-smtp.gif";
					ClassImage.AlternateText = "E-Mail";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_ftp"))
				{
					ClassImage.ImageUrl = "images/n-ftp.gif";
					ClassImage.AlternateText = "FTP";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_hotfolder"))
				{
					ClassImage.ImageUrl = "images/Toner.gif";
					ClassImage.AlternateText = "Hotfolder";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_snmp"))
				{
					ClassImage.ImageUrl = "images/nsnmp1.gif";
					ClassImage.AlternateText = "Jam 2000";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains("neutron_job"))
				{
					ClassImage.ImageUrl = "images/800px-Neutron_logo.gif";
					ClassImage.AlternateText = "Neutron Job";
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589432)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117589386);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565445);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589393)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117589356);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117589364);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589319)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117589334);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117589299);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117589250)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117589268);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565655);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117588734)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117588683);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565625);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117588701)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117588649);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565593);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117588619)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117588638);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565622);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117588581)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117588552);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565926);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117588521)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117588539);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117588482);
				}
				if (ClassImage.ImageUrl.ToLower(CultureInfo.InvariantCulture).Contains(ResourceStrings.LookupString(2117588499)))
				{
					ClassImage.ImageUrl = ResourceStrings.LookupString(2117588969);
					ClassImage.AlternateText = ResourceStrings.LookupString(2117565897);
				}

				String myMessage;
				myMessage = ((Label)e.Item.FindControl("mDescription")).Text;
				//Wrap Message again for server and shorten the row to help it fit on the grid
				e.Item.Cells[8].ToolTip = myMessage;
				// With cutOff true, WordWrap breaks every 7 characters regardless of words:
				// "DiskFull!" becomes "DiskFul", the resource break text, "l!". The severity text
				// below uses chunks of 11.
				myMessage = WordWrap(myMessage,7, true, ResourceStrings.LookupString(2117541428));

				string myRemark;
				myRemark = ((Label)e.Item.FindControl("mServerity")).Text;
				myRemark = WordWrap(myRemark,11, true, ResourceStrings.LookupString(2117541428));
				((Label)e.Item.FindControl("mServerity")).Text = myRemark;

				((Label)e.Item.FindControl("mDescription")).Text = myMessage;
				e.Item.Cells[9].ToolTip = "Show details...";

				// Descriptions of rows whose class image was given the job alternate text above
				// are reduced to their extracted lines first. Every description then gets breaks
				// in words longer than 80 characters.
				string tempDescription = ((LinkButton) e.Item.FindControl(ResourceStrings.LookupString(2117588901))).Text;
				if (ClassImage.AlternateText == "Neutron Job")
				{
					tempDescription = ExtractDescriptionLines(tempDescription);
				}
				//Modify for Events that got more than 80 characters wide
				tempDescription = unit_aspnetFunctions.BreakLongWords(tempDescription,80,"<br />");
				((LinkButton) e.Item.FindControl(ResourceStrings.LookupString(2117588901))).Text = tempDescription;

				//Get Lock and Status Images
				Image LockImage = (Image) e.Item.FindControl(ResourceStrings.LookupString(2117588865));
				// A locked row shows the lock image with its owner and returns, so the status
				// mapping and the Acknowledged and Solved tooltips below do not apply to it.
				if(((Label)e.Item.FindControl("LabelAMR")).Text.ToUpper(CultureInfo.InvariantCulture) == "YES")
				{	
					LockImage.ImageUrl = "images/lock.gif";
					LockImage.ToolTip = "Locked by: " + ((Label)e.Item.FindControl("mLockedBy")).Text;
					return;
				}
				// Otherwise, the lock image URL is bound to a status code. "0", "1" and "2" are
				// replaced by resource images and tooltips, and other codes stay as bound.
				if (LockImage.ImageUrl == "0")
				{
					LockImage.ImageUrl = ResourceStrings.LookupString(2117588810);
					LockImage.ToolTip = ResourceStrings.LookupString(2117588817);
				}
				if (LockImage.ImageUrl == "1")
				{
					LockImage.ImageUrl = ResourceStrings.LookupString(2117588773);
					LockImage.ToolTip = ResourceStrings.LookupString(2117588750);
				}
				if (LockImage.ImageUrl == "2")
				{
					LockImage.ImageUrl = ResourceStrings.LookupString(2117588762);
					LockImage.ToolTip = ResourceStrings.LookupString(2117588193);
				}
				// Acknowledged mode replaces the tooltip with a resource text plus the current
				// active user; Solved mode then replaces both image and tooltip with the solved
				// marker.
				if (RadioButtonSelectAcknowledged.Checked)
				{
					LockImage.ToolTip = ResourceStrings.LookupString(2117588211) + ((Label)e.Item.FindControl("currentActiveUser")).Text;
				}
				if (RadioButtonSelectSolved.Checked)
				{
					LockImage.ImageUrl = "images/GreenC.gif";
					LockImage.ToolTip = "This item has been solved, but not yet deleted from the system.";
				}
			}
		}

		/// <summary>
		/// Reduces a description to plain lines. A resource marker is first turned into
		/// "&lt;/span&gt;", and the text is split at "&lt;/span&gt;", dropping empty parts. From
		/// each part, the text between a start marker and an end marker is taken; a part without
		/// the start marker, or with no end marker after it, is kept whole. Each line is stripped
		/// of bracket formatting and followed by a newline, so the result ends with one. Null or
		/// empty input is returned unchanged.
		/// </summary>
		private string ExtractDescriptionLines(string description)
		{
			if (string.IsNullOrEmpty(description))
			{
				return description;
			}
			description = description.Replace(ResourceStrings.LookupString(2117541526), "</span>");
			string[] parts = description.Split(new string[] { "</span>" }, StringSplitOptions.RemoveEmptyEntries);
			List<string> lines = new List<string>();
			foreach (string part in parts)
			{
				int startIndex = part.IndexOf(ResourceStrings.LookupString(2117541440));
				if (startIndex < 0)
				{
					lines.Add(part);
				}
				else
				{
					startIndex += ResourceStrings.LookupString(2117541440).Length;
					int endIndex = part.IndexOf(ResourceStrings.LookupString(2117541468), startIndex);
					if (endIndex < 0)
					{
						lines.Add(part);
					}
					else
					{
						lines.Add(part.Substring(startIndex, endIndex - startIndex));
					}
				}
			}
			string result = string.Empty;
			foreach (string line in lines)
			{
				result = result + StripGlyphcoFormatting(line) + Environment.NewLine;
			}
			return result;
		}

		/// <summary>
		/// Removes each span that starts with a resource marker and runs to the next ']' after it,
		/// repeating until none is left. Example: with the marker at index 4 and the next ']' at
		/// index 10, characters 4 to 10 are removed and the search starts again on the shorter
		/// text. A marker in the last two characters, or one with no later ']', ends the loop with
		/// the text as it is. Null or empty input returns the empty string.
		/// </summary>
		public static string StripGlyphcoFormatting(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			while (true)
			{
				int startIndex = text.IndexOf(ResourceStrings.LookupString(2117541418));
				if (startIndex < 0 || startIndex >= text.Length - 2)
				{
					return text;
				}
				int endIndex = text.IndexOf(']', startIndex + 2);
				if (endIndex < 0)
				{
					return text;
				}
				// Each pass removes at least three characters, so the loop always ends.
				text = text.Substring(0, startIndex) + text.Substring(endIndex + 1);
			}
		}
		#endregion

		#endregion

		#region Selection

		/// <summary>
		/// Solved mode: the actions are disabled and view-all is set so LoadDataGridMain uses the
		/// view-all procedures. The mode becomes 2 and the child page 0.
		/// </summary>
		protected void RadioButtonSelectSolved_CheckedChanged(object sender, System.EventArgs e)
		{
			//when Solved is selected it is not possible to Acknowledge Messages and Lock/Unlock so this buttons will be disabled
			ButtonAcknowledge.Enabled = false;
			ButtonLock.Enabled = false;
			ButtonUnlock.Enabled = false;
			this.SetSessionVariable("viewall","1");
			SetSessionVariable("DefaultRecordset", "2");
			SetSessionVariable("pagenum", "0");
			
			LoadDataGridMain(false);
		}
		#endregion Selection

		#region Wizard
		/// <summary>
		/// The redirect ends this request and sends the browser to the wizard page.
		/// </summary>
		protected void ImageButtonWizard_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("Gui_Wizard.aspx");
		}
		#endregion

		#region drop down navigation
		/// <summary>
		/// Stores the new master page under the resource key that LoadDataGridMain reads, then
		/// reloads with the selection saved. Setting PageIndex alone would be overwritten by the
		/// stored value during that reload.
		/// </summary>
		protected void GridViewMaster_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			GridViewMaster.PageIndex = e.NewPageIndex;
			SetSessionVariable(ResourceStrings.LookupString(2117592727), e.NewPageIndex.ToString());
			LoadDataGridMain(true);
		}

		/// <summary>
		/// Set the active page to the system selected in the drop down list
		/// </summary>
		protected void DropDownListSystems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the "Select a system" placeholder added by LoadDataGridMain.
			if(DropDownListSystems.SelectedIndex == 0)
				return;

			string systemName = DropDownListSystems.SelectedValue; // get slected text from drop down
			// Reloading first binds the grid to fresh data and saves the selection, so the search
			// below runs on the view that will be shown.
			LoadDataGridMain(true);  // reload the datagrid

			DataView histView = (DataView) GridViewMaster.DataSource; 
			int foundrow = -1;
			int i;

			for(i=0 ; i < histView.Count ; i++)
			{
				if(histView[i]["Systemname"].ToString().ToLower(CultureInfo.InvariantCulture) == systemName.ToLower(CultureInfo.InvariantCulture))
				{
					foundrow = i;
					break;
				}
			}

			if(foundrow == -1)
			{
				PageWriter.WriteResource(String.Format("System {0} is not in the system message history", systemName));
				return;
			}

			// Integer division gives the page: row 23 with a page size of 10 is on page 2. The
			// row is counted in the view the grid is bound to, so its filter and order apply.
			int foundpage = foundrow / GridViewMaster.PageSize;

			// The int is stored as it is; LoadDataGridMain parses its string form, and the reload
			// with false shows that page.
			SetSessionVariable(ResourceStrings.LookupString(2117592727), foundpage); // show page with the system selected
			LoadDataGridMain(false);
		}

		/// <summary>
		/// Stores the chosen sort mode, which LoadDataGridMain turns into a choice of stored
		/// procedure, and reloads with the selection saved.
		/// </summary>
		protected void DropDownListSortSystems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
				SetSessionVariable(ResourceStrings.LookupString(2117594003), DropDownListSortSystems.SelectedValue);
				LoadDataGridMain(true);
		}
		#endregion
		#region System sort in drop down
		/// <summary>
		/// Sorts the list by item text, ignoring case with the invariant culture, by copying the
		/// items, sorting the copy and re-adding them. Items are re-added through ToString, so each
		/// item's value becomes equal to its text. An empty list is left alone, and any exception
		/// is logged as a warning instead of being thrown.
		/// </summary>
		public static void SortDropDownList(DropDownList ddlList)
		{
			try
			{
				if(ddlList.Items.Count > 0)
				{
					ArrayList arrItems = new ArrayList(ddlList.Items.Count);
					foreach(ListItem item in ddlList.Items)
						arrItems.Add(item);
					arrItems.Sort(new ListItemTextComparer());
					ddlList.Items.Clear();
					for (int counter = 0; counter < arrItems.Count;counter ++)
						ddlList.Items.Add(arrItems[counter].ToString());
				}
			}
			catch(Exception ex)
			{
				unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), "SortDropDownList failed: " + ex.ToString(), EventLogEntryType.Warning, 40);
			}
		}
		#endregion

		#region ignore the rest

		protected void ButtonAcknowledge_PreRender(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Reuses ClickLinkSystem with the selected value as both command name and system name, so
		/// the same task-name checks apply. Selecting "All" passes "All" down that path as well.
		/// </summary>
		protected void DropDownListQuickSystemSelector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Execute it the same way if normally clicked
			CommandEventArgs ee = new CommandEventArgs(DropDownListQuickSystemSelector.SelectedValue, DropDownListQuickSystemSelector.SelectedValue);
			ClickLinkSystem(sender,ee); 
		}
		/// <summary>
		/// do nothing for redundency
		/// </summary>
		protected void ImageButtonShowIgnored_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Orders ListItems by Text, ignoring case with the invariant culture; for example, "alpha"
		/// sorts before "Beta". Both arguments must be ListItems, or the cast throws.
		/// </summary>
		internal sealed class ListItemTextComparer: IComparer
		{
			public int Compare (object x, object y) 
			{
				ListItem a = (ListItem)x;
				ListItem b = (ListItem)y;
				CaseInsensitiveComparer myCaseInsensitiveComparer = new CaseInsensitiveComparer(CultureInfo.InvariantCulture);
				return myCaseInsensitiveComparer.Compare(a.Text, b.Text);
			}
		}
	}
}
