/*
 * Serves a search page over the LogTable event log. On first load it fills the system and
 * admin-note filters from the database. The search button builds a day-grouped SQL query, binds it
 * to a paged grid and keeps the result in session. Each non-empty filter is spliced into the query
 * text as a parameterized condition after every "FROM LogTable", so both inner subqueries see the
 * same rows. Paging reruns the whole search, and the export button renders the last stored result
 * as an HTML table sent with an Excel content type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using HitWaitControl;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.DirectoryServices;
using System.Drawing;
using System.Globalization;


namespace cyvatro.net
{
	/// <summary>
	/// Page class whose grid handlers for ItemCreated and PageIndexChanged are attached in
	/// InitializeComponent, which OnInit runs before base initialization.
	/// </summary>
	public class TWebFormSearchMessages : Page
	{

		#region Web-controls

		protected Panel Panel1;
		/// <summary>
		/// Result container; ButtonSearch_Click refills it and stores it in session under
		/// DataSetSearch, where ButtonExport_Click later reads it.
		/// </summary>
		protected DataSet DataSetSearch;
		/// <summary>
		/// Its TableName is set to LogTable in InitializeComponent, the same name the search fills
		/// and the grid and export bind to.
		/// </summary>
		protected System.Data.DataTable DataTable1;
		protected DataColumn DataColumn1;
		protected DataColumn DataColumn2;
		protected DataColumn DataColumn3;
		protected DataColumn DataColumn4;
		protected Panel Panel2;
		protected Panel Panel3;
		protected Panel Panel4;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.Panel Panel6;
		protected System.Web.UI.WebControls.Panel Panel7;
		protected DataColumn DataColumn5;
		protected DataColumn DataColumn6;
		protected HtmlForm Form1;
		protected Label LabelTitle;
		protected Panel Panel;
		protected Label LabelSystem;
		protected Label LabelMessageText;
		protected DropDownList DropDownListSystems;
		protected Label Label2;
		protected DropDownList DropDownListAdminNote;
		protected Label LabelDateTime;
		protected Label Label1;
		protected TextBox TextBoxDateBegin;
		protected TextBox TextBoxDateEnd;
		protected Label LabelEventId;
		protected TextBox TextBoxEventId;
		protected TextBox TextBoxMessageText;
		protected Button ButtonSearch;
		protected Button ButtonExport;
		/// <summary>
		/// When checked, the search uses the query that returns only the date and day total per
		/// joined row, and the event id filter becomes active.
		/// </summary>
		protected CheckBox CheckBoxSelectEVT;
		/// <summary>
		/// Its selected value is appended verbatim after ORDER BY, so each item value must be a
		/// column list valid for the chosen query.
		/// </summary>
		protected DropDownList DropDownListOrderBy;
		protected Label LabelOrder;
		/// <summary>
		/// Paged result grid; the search sets a page size of 50 on each run.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGridSearch;
		protected RangeValidator RangeValidatorDateBegin;
		protected RangeValidator RangeValidatorDateEnd;
		protected HitWaitBox HitWaitBox;
		#endregion


		#region Web-controls initialization

		/// <summary>
		/// Builds the typed DataSet and wires the grid events; it must run before base.OnInit so
		/// the handlers exist when the grid is created.
		/// </summary>
		private void InitializeComponent()
		{

			this.DataSetSearch = new System.Data.DataSet();
			this.DataSetSearch.Locale = System.Globalization.CultureInfo.InvariantCulture;
			this.DataTable1 = new System.Data.DataTable();
			this.DataTable1.Locale = System.Globalization.CultureInfo.InvariantCulture;
			this.DataColumn1 = new System.Data.DataColumn();
			this.DataColumn2 = new System.Data.DataColumn();
			this.DataColumn3 = new System.Data.DataColumn();
			this.DataColumn4 = new System.Data.DataColumn();
			this.DataColumn5 = new System.Data.DataColumn();
			this.DataColumn6 = new System.Data.DataColumn();
			
			((System.ComponentModel.ISupportInitialize)(this.DataSetSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTable1)).BeginInit();

			this.DataGridSearch.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGridSearch_ItemCreated);

			this.DataGridSearch.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridSearch_PageIndexChanged);
		
			//
			// DataSetSearch
			//
			this.DataSetSearch.DataSetName = "DataTable1";
			this.DataSetSearch.Locale = new System.Globalization.CultureInfo("ru");
			this.DataSetSearch.Tables.Add(this.DataTable1);
			//
			// DataTable1
			//
			this.DataTable1.Columns.Add(this.DataColumn1);
			this.DataTable1.Columns.Add(this.DataColumn2);
			this.DataTable1.Columns.Add(this.DataColumn3);
			this.DataTable1.Columns.Add(this.DataColumn4);
			this.DataTable1.Columns.Add(this.DataColumn5);
			this.DataTable1.Columns.Add(this.DataColumn6);
			this.DataTable1.TableName = "LogTable";
			//
			// DataColumn1
			//
			this.DataColumn1.ColumnName = "CreateTime";
			this.DataColumn1.DataType = typeof(System.DateTime);
			//
			// DataColumn2
			//
			this.DataColumn2.ColumnName = "SystemName";
			//
			// DataColumn3
			//
			this.DataColumn3.ColumnName = "EventID";
			this.DataColumn3.DataType = typeof(System.Int32);
			//
			// DataColumn4
			//
			this.DataColumn4.ColumnName = "MessageText";
			//
			// DataColumn5
			//
			this.DataColumn5.ColumnName = "AdminNote";
			//
			// DataColumn6
			//
			this.DataColumn6.ColumnName = "ExtMessageText";
					
			((System.ComponentModel.ISupportInitialize)(this.DataSetSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTable1)).EndInit();

		}

		#endregion

		#region Page_Load
		/// <summary>
		/// Page_Load runs on every request, but it loads the filter lists and applies a pending
		/// preselection only on the first GET.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			DateTime dtpDateTime = new DateTime();
			StringBuilder html_style = new StringBuilder();

			// Any other status passes through. Response.Redirect with one argument ends the
			// current response, so a USER never reaches the code below.
			if (Session["user_status"].ToString().ToUpper(CultureInfo.InvariantCulture) == "USER")
			{
				
				Response.Redirect("exception_user_restricted.aspx");

			}	


			// Runs on postbacks too, so the personalization style script is registered on every
			// render.
			unit_aspnetFunctions.ChangeStyleSheet(ref html_style, unit_aspnetFunctions.GetApplicationSetting("Style_Css"));
			ClientScript.RegisterStartupScript(GetType(), "personalization_style", html_style.ToString());
			
			//INIT INTERFACE
			if(!IsPostBack)
			{
				//EXPIRE PAGE
				dtpDateTime = DateTime.Now;
				// Expiry set a day in the past, together with no-cache and must-revalidate, keeps
				// browsers from showing a stale copy of the search page.
				Response.ExpiresAbsolute = dtpDateTime.AddDays(-1);
				Response.Cache.SetCacheability(HttpCacheability.NoCache);
				Response.AppendHeader("Cache-control", "must-revalidate");

				DatabaseContext clsDefinition = new DatabaseContext(Application["cs"].ToString());
				clsDefinition.myConnection.Open();
				// CloseConnection ties the connection to the reader, so closing either releases
				// both.
				SqlDataReader dataReader = clsDefinition.myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

				// The leading empty item means no filter; the search checks each SelectedValue
				// against String.Empty.
				DropDownListSystems.Items.Add(String.Empty);
				DropDownListAdminNote.Items.Add(String.Empty);
				
				while(dataReader.Read())
				{
					// Both lists get one entry per row read, so repeated values in the data show
					// up as repeated entries.
					DropDownListSystems.Items.Add(dataReader["SystemName"].ToString());
					DropDownListAdminNote.Items.Add(dataReader["AdminNote"].ToString());
				}

				clsDefinition.myConnection.Close();

				// admin_group acts as a one-shot request to open the page already searched for a
				// given system.
				if(Session["admin_group"] != null)
				{
					string strSystem = Session["admin_group"].ToString();
					// Boolean.Parse throws unless admin_select_by_event holds True or False, so
					// the two keys are expected to be set together.
					CheckBoxSelectEVT.Checked = Boolean.Parse(Session["admin_select_by_event"].ToString());

					int selectedIndex = -1;
					// The loop starts at 1 to skip the empty entry and compares
					// case-insensitively. If nothing matches, selectedIndex stays -1 and the list
					// selection is cleared, so the search runs without a system filter.
					for(int i = 1; i < DropDownListSystems.Items.Count; i++)
					{
						if(DropDownListSystems.Items[i].Text.ToLower() == strSystem.ToLower())
						{
							selectedIndex = i;
							break;
						}
					}

					DropDownListSystems.SelectedIndex = selectedIndex;
					// Index 1 picks the second ordering option before the automatic search runs.
					DropDownListOrderBy.SelectedIndex = 1;
					ButtonSearch_Click(sender, e);					
					// Both keys are removed after the search so later visits load an empty filter
					// form.
					Session.Remove("admin_group");
					Session.Remove("admin_select_by_event");
				}
			}
		}
		#endregion

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Для поддержки конструктора требуется этот вызов.
			//
			if(!DesignMode)
			{
				// InitializeComponent is skipped in design mode, and base.OnInit is then skipped
				// as well.
				InitializeComponent();
				base.OnInit(e);
			}
		}

		#endregion

		#region DataGridSearch_ItemCreated
		protected void DataGridSearch_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) 
		{
			// Only the pager row gets the position label; other row types pass through untouched.
			if (e.Item.ItemType == ListItemType.Pager)
			{
				// Get the label control with the ID of PagePosition.
				int current = DataGridSearch.CurrentPageIndex + 1;

				// FindControl guards against adding a second label if the same pager item raises
				// ItemCreated again.
				Label navElement = (Label) e.Item.FindControl("PagePosition");
				if (navElement == null) // Add the element
				{ 
					navElement = new Label();
					navElement.ID="PagePosition";
					navElement.Font.Size=FontUnit.XXSmall;
					navElement.Font.Name="Verdana";
					// Shows the 1-based page number: CurrentPageIndex 2 with PageCount 5 gives
					// current 3, followed by 5.
					navElement.Text="(стр. " + current.ToString() + " из " + DataGridSearch.PageCount.ToString();
					TableCell m_cell=(TableCell)e.Item.Cells[0];
					
					if(m_cell != null)
					{
						m_cell.Controls.Add(navElement);         
					}
				}
			}
		}
		#endregion DataGridSearch_ItemCreated

		#region DataGridSearch_PageIndexChanged
		protected void DataGridSearch_PageIndexChanged(
			System.Object source, 
			System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			// Leaves edit mode before moving pages. The grid keeps no data between requests, so
			// the search is rerun to rebind the new page.
			DataGridSearch.EditItemIndex = -1;
			DataGridSearch.CurrentPageIndex = e.NewPageIndex;
			ButtonSearch_Click(source, e);
		}
		#endregion DataGridSearch_PageIndexChanged

		#region DataGridSearch_SelectedIndexChanged
		protected void DataGridSearch_SelectedIndexChanged(object sender, EventArgs e)
		{
		
		}
		#endregion DataGridSearch_SelectedIndexChanged

		#region TextBoxEventId_TextChanged
		/// <summary>
		/// Entering an event id checks the box because only the checked branch of the search
		/// applies the EventID filter.
		/// </summary>
		protected void TextBoxEventId_TextChanged(object sender, EventArgs e)
		{
			if(TextBoxEventId.Text != String.Empty)
			{
				CheckBoxSelectEVT.Checked = true;
			}
		}
		#endregion TextBoxEventId_TextChanged

		#region ButtonSearch_Click
		/// <summary>
		/// Builds the SQL by text replacement, runs it and binds the result. Filters are added in a
		/// fixed order: event id, system, message text, begin date, end date, admin note.
		/// </summary>
		protected void ButtonSearch_Click(object sender, EventArgs e)
		{
			// Each search makes its own DatabaseContext; the filters below add their parameters to
			// its adapter's SelectCommand.
			DatabaseContext clsDefinition = new DatabaseContext(Application["cs"].ToString());
            string str_sql, strlevel = "Level"; 

            if (CheckBoxSelectEVT.Checked)
            {
                strlevel = "type";

                // Items2 counts every row per calendar day; DATEDIFF from day 0 converted back to
                // DateTime truncates CreateTime to midnight. Items3 counts rows per day and per
                // MessageTextExt, the message with a fixed list of leading phrases removed and
                // trimmed. The join gives one row per day and message. For example, a day with two
                // rows that reduce to A and one that reduces to B yields two rows, both carrying a
                // Count of 3. This branch selects only Items2 columns.
                str_sql = @"SELECT Items2.* FROM
                (
                SELECT CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime)) AS Date, COUNT(*) AS Count
                FROM
                (
                SELECT [CreateTime], RTRIM(LTRIM(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([MessageText],
                'Ошибка подключения к терминальной ферме', ''),
                'Не удалось изменить соединение клиента с Ноутбук ученика .Название ВМ: ', ''),
                'Не удалось изменить соединение клиента с ', ''),
                'Название ВМ: ', ''),
                'Ошибка процедуры аутентификации: сбой при вызове функции LsaCallAuthenticationPackage. ', ''),
                'Запрос доступа от клиента отклонен. ', ''),
                'Ошибка процедуры аутентификации: функция Kerberos выдала ошибку ', ''),
                'Не удалось проверить учетные данные - поставщик учетных данных недоступен ', ''),
                'Ошибка процедуры аутентификации: попытка входа на сервер терминалов этого пользователя с этого компьютера запрещена. ', ''),
                'Сообщение об ошибке: Доступ запрещен', ''),
                'Не удалось построить цепочку сертификатов для доверенного источника ', ''),
                'Не удалось проверить сертификат ', '')))) AS MessageTextExt,
                [MessageText], [SystemName] FROM LogTable
                ) AS Items
                GROUP BY CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime))
                ) AS Items2

                INNER JOIN

                (

                SELECT CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime)) AS Date,  MessageTextExt, COUNT(MessageTextExt) AS MessageTextExtCount
                FROM
                (
                SELECT [CreateTime], RTRIM(LTRIM(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([MessageText],
                'Ошибка подключения к терминальной ферме', ''),
                'Не удалось изменить соединение клиента с Ноутбук ученика .Название ВМ: ', ''),
                'Не удалось изменить соединение клиента с ', ''),
                'Название ВМ: ', ''),
                'Ошибка процедуры аутентификации: сбой при вызове функции LsaCallAuthenticationPackage. ', ''),
                'Запрос доступа от клиента отклонен. ', ''),
                'Ошибка процедуры аутентификации: функция Kerberos выдала ошибку ', ''),
                'Не удалось проверить учетные данные - поставщик учетных данных недоступен ', ''),
                'Ошибка процедуры аутентификации: попытка входа на сервер терминалов этого пользователя с этого компьютера запрещена. ', ''),
                'Сообщение об ошибке: Доступ запрещен', ''),
                'Не удалось построить цепочку сертификатов для доверенного источника ', ''),
                'Не удалось проверить сертификат ', '')))) AS MessageTextExt,
                [MessageText], [SystemName] FROM LogTable
                ) AS Items
                GROUP BY CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime)), MessageTextExt
                ) AS Items3

                ON Items2.Date = Items3.Date";

                if (TextBoxEventId.Text != String.Empty)
                {
                    // Replace rewrites both occurrences of "FROM LogTable", so the day totals and
                    // the per-message counts are filtered alike. Because this runs first, every
                    // later filter sees WHERE and chains with AND.
                    str_sql = str_sql.Replace("FROM LogTable", "FROM LogTable WHERE EventID = @EventID");
                    clsDefinition.myDataAdapter.SelectCommand.Parameters.AddWithValue("@EventID", TextBoxEventId.Text);
                }
            }
            else
            {
                // The two extra columns are added only while the grid has exactly six, so repeated
                // searches in that state do not add duplicates.
                if (DataGridSearch.Columns.Count == 6)
                {
                    BoundColumn MessageTextExt_BoundColumn = new BoundColumn();
                    MessageTextExt_BoundColumn.HeaderText = "Сообщение, расширенное";
                    MessageTextExt_BoundColumn.DataField = "MessageTextExt";
                    DataGridSearch.Columns.Add(MessageTextExt_BoundColumn);

                    BoundColumn MessageTextExtCount_BoundColumn = new BoundColumn();
                    MessageTextExtCount_BoundColumn.HeaderText = "Количество сообщений";
                    MessageTextExtCount_BoundColumn.DataField = "MessageTextExtCount";
                    DataGridSearch.Columns.Add(MessageTextExtCount_BoundColumn);
                }

                strlevel = "Level";
                // Same day and message join as the other branch, but it also returns
                // MessageTextExt and MessageTextExtCount for the two added columns.
                str_sql = @"SELECT Items2.*, Items3.MessageTextExt, Items3.MessageTextExtCount FROM
                (
                SELECT CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime)) AS Date, COUNT(*) AS Count
                FROM
                (
                SELECT [CreateTime], RTRIM(LTRIM(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([MessageText],
                'Ошибка подключения к терминальной ферме', ''),
                'Не удалось изменить соединение клиента с Ноутбук ученика .Название ВМ: ', ''),
                'Не удалось изменить соединение клиента с ', ''),
                'Название ВМ: ', ''),
                'Ошибка процедуры аутентификации: сбой при вызове функции LsaCallAuthenticationPackage. ', ''),
                'Запрос доступа от клиента отклонен. ', ''),
                'Ошибка процедуры аутентификации: функция Kerberos выдала ошибку ', ''),
                'Не удалось проверить учетные данные - поставщик учетных данных недоступен ', ''),
                'Ошибка процедуры аутентификации: попытка входа на сервер терминалов этого пользователя с этого компьютера запрещена. ', ''),
                'Сообщение об ошибке: Доступ запрещен', ''),
                'Не удалось построить цепочку сертификатов для доверенного источника ', ''),
                'Не удалось проверить сертификат ', '')))) AS MessageTextExt,
                [MessageText], [SystemName] FROM LogTable
                ) AS Items
                GROUP BY CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime))
                ) AS Items2

                INNER JOIN

                (

                SELECT CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime)) AS Date,  MessageTextExt, COUNT(MessageTextExt) AS MessageTextExtCount
                FROM
                (
                SELECT [CreateTime], RTRIM(LTRIM(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([MessageText],
                'Ошибка подключения к терминальной ферме', ''),
                'Не удалось изменить соединение клиента с Ноутбук ученика .Название ВМ: ', ''),
                'Не удалось изменить соединение клиента с ', ''),
                'Название ВМ: ', ''),
                'Ошибка процедуры аутентификации: сбой при вызове функции LsaCallAuthenticationPackage. ', ''),
                'Запрос доступа от клиента отклонен. ', ''),
                'Ошибка процедуры аутентификации: функция Kerberos выдала ошибку ', ''),
                'Не удалось проверить учетные данные - поставщик учетных данных недоступен ', ''),
                'Ошибка процедуры аутентификации: попытка входа на сервер терминалов этого пользователя с этого компьютера запрещена. ', ''),
                'Сообщение об ошибке: Доступ запрещен', ''),
                'Не удалось построить цепочку сертификатов для доверенного источника ', ''),
                'Не удалось проверить сертификат ', '')))) AS MessageTextExt,
                [MessageText], [SystemName] FROM LogTable
                ) AS Items
                GROUP BY CONVERT(DateTime, DATEDIFF(dd, 0, Items.CreateTime)), MessageTextExt
                ) AS Items3

                ON Items2.Date = Items3.Date";
            }

			if(DropDownListSystems.SelectedValue != String.Empty)
			{
				// The base query contains no WHERE, so it is found only once an earlier filter has
				// been inserted.
				if(str_sql.IndexOf("WHERE") != -1)
				{
					// Each new condition goes directly after WHERE, ahead of earlier ones. With a
					// begin date already present, this gives "WHERE SystemName = @SystemName AND
					// CreateTime >= ..." in both subqueries.
					str_sql = str_sql.Replace("FROM LogTable WHERE ", "FROM LogTable WHERE SystemName = @SystemName AND ");
				}
				else
				{
					str_sql = str_sql.Replace("FROM LogTable", "FROM LogTable WHERE SystemName = @SystemName");
				}

				clsDefinition.myDataAdapter.SelectCommand.Parameters.AddWithValue("@SystemName",DropDownListSystems.SelectedValue);
			}

			if(TextBoxMessageText.Text != String.Empty)
			{
				if(str_sql.IndexOf("WHERE") != -1)
				{
                    // Exact equality on the full, unstripped MessageText, not a partial match.
                    str_sql = str_sql.Replace("FROM LogTable WHERE ", "FROM LogTable WHERE MessageText = @MessageText AND ");
				}
				else
				{
                    str_sql = str_sql.Replace("FROM LogTable", "FROM LogTable WHERE MessageText = @MessageText");
				}

				clsDefinition.myDataAdapter.SelectCommand.Parameters.AddWithValue("@MessageText", TextBoxMessageText.Text);
			}

			if(TextBoxDateBegin.Text != String.Empty)
			{
				if(str_sql.IndexOf("WHERE") != -1)
				{
					str_sql = str_sql.Replace("FROM LogTable WHERE ", "FROM LogTable WHERE CreateTime >= CONVERT(DATETIME,@CreateTime1,104) AND ");
				}
				else
				{
					str_sql = str_sql.Replace("FROM LogTable", "FROM LogTable WHERE CreateTime >= CONVERT(DATETIME,@CreateTime1,104)");
				}

				clsDefinition.myDataAdapter.SelectCommand.Parameters.Add("@CreateTime1", SqlDbType.DateTime);
				// DateTime.Parse uses the server culture and throws FormatException on text it
				// cannot read, which ends the search with an error.
				clsDefinition.myDataAdapter.SelectCommand.Parameters["@CreateTime1"].Value = DateTime.Parse(TextBoxDateBegin.Text);
			}

			if(TextBoxDateEnd.Text != String.Empty)
			{
				if(str_sql.IndexOf("WHERE") != -1)
				{
					str_sql = str_sql.Replace("FROM LogTable WHERE ", "FROM LogTable WHERE CreateTime <= CONVERT(DATETIME,@CreateTime2,104) AND "); 
				}
				else
				{
					str_sql = str_sql.Replace("FROM LogTable", "FROM LogTable WHERE CreateTime <= CONVERT(DATETIME,@CreateTime2,104)");
				}
				
				clsDefinition.myDataAdapter.SelectCommand.Parameters.Add("@CreateTime2", SqlDbType.DateTime);
				// The end date is compared with <=, so with a date-only value, rows later that day
				// fall outside the range.
				clsDefinition.myDataAdapter.SelectCommand.Parameters["@CreateTime2"].Value = DateTime.Parse(TextBoxDateEnd.Text);
			}

			if(DropDownListAdminNote.SelectedValue != String.Empty)
			{	
				if(str_sql.IndexOf("WHERE") != -1)
				{
					str_sql = str_sql.Replace("FROM LogTable WHERE ", "FROM LogTable WHERE AdminNote = @AdminNote AND ");
				}
				else
				{
					str_sql = str_sql.Replace("FROM LogTable", "FROM LogTable WHERE AdminNote = @AdminNote");
				}

				clsDefinition.myDataAdapter.SelectCommand.Parameters.AddWithValue("@AdminNote", DropDownListAdminNote.SelectedValue);
			}

			// Clear empties the stored table before Fill, so results from an earlier search do not
			// mix with the new ones.
			DataSetSearch.Clear();
			// The order value is added after the whole query, so it sorts the joined rows.
			str_sql = str_sql + "\r\n ORDER BY "+DropDownListOrderBy.SelectedValue;
			clsDefinition.myDataAdapter.SelectCommand.CommandText = str_sql;
			clsDefinition.myDataAdapter.Fill(DataSetSearch, "LogTable");
			// The same DataSet instance is stored, so the export sees exactly what this search
			// filled.
			Session.Add("DataSetSearch", DataSetSearch);

			try
			{
				DataGridSearch.DataSource = DataSetSearch.Tables["LogTable"];
				DataGridSearch.PageSize = 50;
				// DataBind throws when CurrentPageIndex is past the new page count, as after
				// narrowing a search while on a late page. The catch returns to the first page and
				// binds again.
				DataGridSearch.DataBind();
			}
			catch
			{
				//PAGE INNDEX DISPOSED !
				DataGridSearch.CurrentPageIndex = 0;
				DataGridSearch.DataBind();
			}
			// Shows the grid after any search, including one that returns no rows.
			DataGridSearch.Visible = true;
		}
		#endregion

		#region ButtonExport_Click
		protected void ButtonExport_Click(object sender, EventArgs e)
		{
			// The export depends on the DataSet the last search put in session, not on the grid's
			// current page.
			DateTime dtpDateTime = DateTime.Now;
			Uri serverHost = Request.Url;
			// Built from host, path, a # and the local time string. Slashes and backslashes are
			// then removed, so host srv with path /net/p.aspx gives srvnetp.aspx#, the time and
			// .xls.
			string strFileName = serverHost.Host+Request.Path+"#"+dtpDateTime.ToString()+".xls";
			strFileName = strFileName.Replace("/",string.Empty);
			strFileName = strFileName.Replace("\\",string.Empty);
	
			Response.Clear();
			Response.Write("\r\n");
			Response.ContentType = "application/vnd.ms-excel";
			// The header wraps the name again as statistic[name].xls, so the sent file name ends
			// in .xls twice.
			Response.AddHeader("Content-Disposition", "attachment; filename=statistic[" + strFileName + "].xls;");
		
			StringWriter myStringWriter = new StringWriter();
			HtmlTextWriter myHtmlTextWriter = new HtmlTextWriter(myStringWriter);
			
			// A separate unpaged grid renders every row of the stored table, not just one page of
			// 50.
			System.Web.UI.WebControls.DataGrid DG = new System.Web.UI.WebControls.DataGrid();
			DG.GridLines = GridLines.None; 
			DG.AllowPaging = false;
			DG.HeaderStyle.Font.Bold = true; 
			DG.BackColor = Color.Transparent;
			DG.ForeColor = Color.Black;

			for(int i = 0; i <= DG.Columns.Count-1; i++)
			{
				DG.Columns[i].SortExpression=null;
			}

			// After the session expires or the data has been removed, the response is cleared and
			// a message is written instead of a file.
			if(Session["DataSetSearch"] != null)
			{
				DataSet ds = (DataSet) Session["DataSetSearch"];
			
				DG.DataSource = ds.Tables["LogTable"];
				DG.DataBind(); 

				// The grid is rendered to an in-memory string first, and that HTML becomes the
				// body served with the Excel content type.
				DG.RenderControl(myHtmlTextWriter);
				Response.Write(myStringWriter.ToString());
				Response.End();
				Session.Remove("DataSetSearch");
				Session["DataSetSearch"] = null;
			}
			else
			{
				// Clears headers as well, so the Excel content type and attachment header set
				// above are not sent with the message.
				Response.Clear(); 
				Response.ClearContent();
				Response.ClearHeaders(); 
				PageWriter.WriteResource("Сессия истекла");
			}
		}
		#endregion 

		#region DataGridSearch_ItemDataBound
		/// <summary>
		/// Only data rows are changed; header, footer and pager rows have no such labels.
		/// </summary>
		protected void DataGridSearch_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			DataGridItem dgDataGrid = (DataGridItem) e.Item;
            if (dgDataGrid.ItemType == ListItemType.Item || dgDataGrid.ItemType == ListItemType.AlternatingItem)
            {
                Label lblText = (Label)e.Item.FindControl("LabelMessageText");
                // The bound message text is passed to BreakLongWords with a limit of 30 and the
                // &middot; entity before rendering; the admin note below gets the same treatment.
                lblText.Text = unit_aspnetFunctions.BreakLongWords(lblText.Text, 30, "&middot;");

                Label lblAdminNote = (Label)e.Item.FindControl("LabelAdminNote");
                lblAdminNote.Text = unit_aspnetFunctions.BreakLongWords(lblAdminNote.Text, 30, "&middot;");
            }
		}
		#endregion
	}
}
