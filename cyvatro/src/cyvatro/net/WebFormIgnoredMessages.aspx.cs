/*
 * Maintains the ignored-messages list, whose entries pair a Filter with an IgnoreUntil date.
 * Entries appear in a paged DataGrid with a radio button per row, in a drop-down of filters, and
 * in two edit text boxes. GetData refills T_List, binds the grid at the page stored in
 * Session["IM_CurrentPageIndex"], rebuilds the drop-down and re-ticks the selected row. Choosing a
 * radio button or drop-down entry copies that row into the text boxes and sets SelectedIndex. Edit
 * and delete read the row ID from that selected row, so one must be selected first, and each
 * change ends with GetData and a reselection.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Text;
using System.Globalization;

namespace cyvatro.net
{
    public class TWebFormIgnoredMessages : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Panel PanelFilter;
        protected System.Data.DataSet DataSetIgnoredMessages;
        protected System.Data.DataTable DataTable1;
        protected System.Data.DataColumn DataColumn1;
        protected System.Data.DataColumn DataColumn2;
        protected System.Data.DataColumn DataColumn3;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label LabelDescription;
        protected System.Web.UI.WebControls.Panel PanelURL;
        protected System.Web.UI.WebControls.Button ButtonEditFilter;
        protected System.Web.UI.WebControls.Button ButtonDeleteFilter;
        protected System.Web.UI.WebControls.Button ButtonInsertFilter;
        protected System.Web.UI.WebControls.Label LabelFilter;
        protected System.Web.UI.WebControls.TextBox TextBoxFilter;
        protected System.Web.UI.WebControls.Label LabelUntil;
        protected System.Web.UI.WebControls.TextBox TextBoxIgnoreUntil;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidatorIgnoreUntil;
        protected WebUserControlMainTop UserControl1;
        protected HitWaitControl.HitWaitBox HitWaitBox1;
        protected System.Web.UI.WebControls.DataGrid DataGridIgnMessages;
        protected System.Web.UI.WebControls.Image ImageHelp;
        protected System.Web.UI.WebControls.Panel PanelSelectIgnoreList;
        protected System.Web.UI.WebControls.DropDownList DropDownListIgnoreList;

        /// <summary>
        /// Creates the DataSet and its T_List table before any data is loaded, and attaches the
        /// grid's ItemCreated and PageIndexChanged handlers. OnInit calls this before the base
        /// OnInit, so the handlers are in place when postback events are raised.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataSetIgnoredMessages = new System.Data.DataSet();
            this.DataSetIgnoredMessages.Locale = System.Globalization.CultureInfo.InvariantCulture;
            this.DataTable1 = new System.Data.DataTable();
            this.DataTable1.Locale = System.Globalization.CultureInfo.InvariantCulture;
            this.DataColumn1 = new System.Data.DataColumn();
            this.DataColumn2 = new System.Data.DataColumn();
            this.DataColumn3 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetIgnoredMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataTable1)).BeginInit();
            // 
            // DataGridIgnMessages
            // 
            this.DataGridIgnMessages.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGridIgnMessages_ItemCreated);
            this.DataGridIgnMessages.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridIgnMessages_PageIndexChanged);
            // 
            // TSetting
            // 
            this.DataSetIgnoredMessages.DataSetName = "TSetting";
            this.DataSetIgnoredMessages.Locale = new System.Globalization.CultureInfo("n" + ResourceStrings.LookupString(2117557902));
            this.DataSetIgnoredMessages.Tables.AddRange(new System.Data.DataTable[] {
            this.DataTable1});
            // 
            // DataTable1
            // 
            this.DataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.DataColumn1,
            this.DataColumn2});
            this.DataTable1.TableName = "T_List";
            // 
            // DataColumn1
            // 
            this.DataColumn1.ColumnName = "Selection";
            // 
            // DataColumn2
            // 
            this.DataColumn2.ColumnName = "Filter";
            this.DataColumn2.ColumnName = "URL";
            ((System.ComponentModel.ISupportInitialize)(this.DataSetIgnoredMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataTable1)).EndInit();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Users without a group, or in the LIMITED group, are redirected before any data is
            // loaded.
            if (Session["Group"] == null || Session["Group"].ToString().ToUpper(CultureInfo.InvariantCulture) == "LIMITED")
            {
                Response.Redirect("WebFormNoRights.aspx");
            }

            StringBuilder sb = new StringBuilder();     // chosing CSS file base on application settings
            unit_aspnetFunctions.ChangeStyleSheet(ref sb, unit_aspnetFunctions.GetApplicationSetting("SelctedCSS"));
            ClientScript.RegisterStartupScript(this.GetType(), "changeCSS", sb.ToString());


            // Only the first request loads data here. On postbacks the grid is rebuilt from view
            // state, and the event handlers call GetData themselves when data or paging changes.
            if (!IsPostBack)
            {
                GetData();
            }
        }

        protected void RowSelectChanged(object sender, EventArgs e)
        {
           
            // row starts at -1 so that, after the increment, it equals the item's zero-based
            // position on the current page, which is what SelectedIndex expects.
            int row = -1;
            string radiobuttonSelectedId = string.Empty;
            
            RadioButton rb = (RadioButton)sender;
            radiobuttonSelectedId = rb.ClientID;

            // Each row's radio button sits in its own naming container, so the browser does not
            // group them. Every button is unchecked here, and only the one whose ClientID matches
            // the sender is ticked again.
            foreach (DataGridItem di in DataGridIgnMessages.Items)
            {
               rb = di.FindControl("Selection_BTN") as RadioButton;
               row++;
                rb.Checked = false;
                if (radiobuttonSelectedId == rb.ClientID)
                {
                    //Set the RadioButton to checked
                    rb.Checked = true;
                    String  Filter = ((Label)di.FindControl("Filter_Lbl")).Text.ToString();
                    String IgnoreUntil = ((Label)di.FindControl("IgnoreUntil_Lbl")).Text.ToString();
                    // The label text is parsed under the current culture and rewritten as
                    // day/month/year with 24-hour time, the format ParseIgnoreUntil tries first
                    // when saving.
                    IgnoreUntil = DateTime.Parse(IgnoreUntil).ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                    TextBoxFilter.Text = Filter;
                    TextBoxIgnoreUntil.Text = IgnoreUntil;
                    DataGridIgnMessages.SelectedIndex = row;
                    //to select the value in drop down list after a postback.
                    ListItem li = DropDownListIgnoreList.Items.FindByText(TextBoxFilter.Text);
                    // FindByText returns null when no item has that text; IndexOf then gives -1,
                    // which clears the drop-down selection.
                    DropDownListIgnoreList.SelectedIndex = DropDownListIgnoreList.Items.IndexOf(li);
                    
                }
            }
        }

        /// <summary>
        /// The pager row gets a "Page n of m" label in its first cell, where n is CurrentPageIndex
        /// plus one, so index 0 shows "Page 1 of m". The FindControl check keeps a second label
        /// from being added if the item is created again.
        /// </summary>
        protected void DataGridIgnMessages_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Pager)
            {
                int curPage = DataGridIgnMessages.CurrentPageIndex + 1;

                Label lblPager = (Label)e.Item.FindControl("lblPager");
                if (lblPager == null)
                {
                    lblPager = new Label();
                    lblPager.ID = "lblPager";
                    lblPager.Font.Size = FontUnit.XXSmall;
                    lblPager.Font.Name = "Verdana";
                    lblPager.Text = "Page " + curPage.ToString() + " of " + DataGridIgnMessages.PageCount.ToString();

                    TableCell cell = e.Item.Cells[0];
                    if (cell != null)
                    {
                        cell.Controls.Add(lblPager);
                    }
                }
            }
        }

        /// <summary>
        /// The new page is stored in the session rather than set on the grid, because GetData reads
        /// the page index from Session["IM_CurrentPageIndex"] on every bind.
        /// </summary>
        protected void DataGridIgnMessages_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            //reset index
            DataGridIgnMessages.EditItemIndex = -1;
            
            //Set CurrentPageIndex to the page the user clicked
            Session.Add("IM_CurrentPageIndex", e.NewPageIndex.ToString());

            //Bind the dataset to the datagrid
            GetData();
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            if (!DesignMode)
            {
                InitializeComponent();
                base.OnInit(e);
            }
        }
        #endregion

        protected void GetData()
        {

            // define variables
            DatabaseContext obj = new DatabaseContext(Application["SqlConnString"].ToString());


            // T_List is emptied first so rows from an earlier call in the same request are not
            // kept alongside the refilled ones.
            DataSetIgnoredMessages.Tables["T_List"].Clear();

            // The first assignment replaces the whole tooltip, so the two appends that follow do
            // not pile up across repeated calls.
            ImageHelp.ToolTip = "Enter information into the textboxes at the top of the page (filter and ignore until) and select an entry from the drop down list on the right hand side.";
            ImageHelp.ToolTip = ImageHelp.ToolTip + Environment.NewLine + "Enter the name of a web server or filter type and an ignore until date and click the SAVE button";
            ImageHelp.ToolTip = ImageHelp.ToolTip + Environment.NewLine + "Don't forget the ignoreUntil date or the entry will not be able to save";
            obj.dg.Fill(DataSetIgnoredMessages, "T_List");
            
            
            DataGridIgnMessages.DataSource = DataSetIgnoredMessages.Tables["T_List"];

            // A missing Session["IM_CurrentPageIndex"], as on a first visit, makes ToString throw.
            // A stored page beyond the last page, for example after deletions, makes DataBind
            // throw. Both cases fall back to page 0.
            try
            {
                DataGridIgnMessages.CurrentPageIndex = int.Parse(Session["IM_CurrentPageIndex"].ToString());
                DataGridIgnMessages.PageSize = 15;
                DataGridIgnMessages.DataBind();
            }
            catch
            {
                DataGridIgnMessages.CurrentPageIndex = 0;
                DataGridIgnMessages.DataBind();
            }

            // Item 0 is the "-Select-" placeholder and the filters follow in table order, so table
            // row i is drop-down item i + 1.
            DropDownListIgnoreList.Items.Clear();
            DropDownListIgnoreList.Items.Add("-Select-");

            DataSet ds = ((DataTable)DataGridIgnMessages.DataSource).DataSet;
            
            foreach (DataRow dr2 in ds.Tables["T_List"].Rows)
            {
                DropDownListIgnoreList.Items.Add(dr2["Filter"].ToString());
            }

            // When no row is selected, SelectedItem is null and the FindControl call throws; the
            // empty catch then leaves the page as it is.
            try
            {
                DataGridItem i = (DataGridItem)DataGridIgnMessages.SelectedItem;
                RadioButton rb = (RadioButton)i.FindControl("Selection_BTN");
                rb.Checked = true;
                SelectDataGridRowRadioButton(i);
            }
            catch { }
        }

        /// <summary>
        /// Walks the current page's items to the one at SelectedIndex, copies its ID_LBL text into
        /// id and ticks its radio button; with performRowUnSelect the grid selection is then
        /// cleared. If no row is selected, id keeps the value passed in, which is empty in both
        /// callers.
        /// </summary>
        void UpdateTable(ref string id, Boolean performRowUnSelect)
        {
            int row = -1;
            System.Web.UI.WebControls.RadioButton rb;
            foreach (DataGridItem di in DataGridIgnMessages.Items)
            {
                rb = (di.FindControl("Selection_BTN") as System.Web.UI.WebControls.RadioButton);
                row++;
                if (row == DataGridIgnMessages.SelectedIndex && rb != null)
                {
                    id = ((System.Web.UI.WebControls.Label)di.FindControl("ID_LBL")).Text;
                    rb.Checked = true;
                    if (performRowUnSelect)
                        DataGridIgnMessages.SelectedIndex = -1;
                    break;
                }
            }
        }

        protected void ButtonInserSetting_Click(object sender, EventArgs e)
        {

            int i;
            
        
            // The filter must be non-empty, and the date must parse through ParseIgnoreUntil;
            // otherwise the insert is skipped with a message before the connection is opened.
            if (TextBoxFilter.Text == string.Empty)
            {
                PageWriter.WriteResource("Please enter a website or filter name");
                return;
            }
           
            DatabaseContext obj = new DatabaseContext(Application["SqlConnString"].ToString());
            
            // Filter and IgnoreUntil are passed as parameters, so the typed text never becomes
            // part of the SQL text.
            obj.cp.CommandText = "INSERT INTO tbl_ignoredmessages (Filter,IgnoreUntil) VALUES(@Filter,@IgnoreUntil)";
            obj.cp.Parameters.AddWithValue("@Filter", TextBoxFilter.Text);
            try
            {
                obj.cp.Parameters.AddWithValue("@IgnoreUntil", ParseIgnoreUntil(TextBoxIgnoreUntil.Text));
            }
            catch
            {
                PageWriter.WriteResource("You Must Enter A Date Field for Ignore Until!");
                return;
            }
            
            
            
            
            // obj.ce is opened only when closed, and the finally block below closes it whether the
            // insert succeeds or throws.
            if (obj.ce.State == ConnectionState.Closed) obj.ce.Open();
            
            try
            {
                i = obj.cp.ExecuteNonQuery();
                if (i < 1)
                {
                    PageWriter.WriteResource("URL Not Updated");
                }
                
            }
            catch (Exception exc)
            {
                // An insert error is shown with its message instead of propagating, and the list
                // is still reloaded below.
                PageWriter.WriteResource("URL Not Inserted " + exc.Message);
            }
            finally
            {
                obj.ce.Close();
            }
            
            // After reloading, only the items on the current grid page are searched for the new
            // filter, and the match's DataSetIndex becomes SelectedIndex.
            GetData();
            
            //cycle thru the records to find the inserted value
            foreach (DataGridItem di in DataGridIgnMessages.Items)
            {
                Label LBL_URL = (di.FindControl("Filter_Lbl") as Label);
         
                if (LBL_URL.Text == TextBoxFilter.Text)
                {
                    //select the currently selected entry
                    DataGridIgnMessages.SelectedIndex = di.DataSetIndex;
                    RadioButton rb = (RadioButton)di.FindControl("Selection_BTN");
                    rb.Checked = true;
                    break;
                }
            }

            //move cursor to selected item in dropdown
            for (int iCnt = 0; iCnt < DropDownListIgnoreList.Items.Count; iCnt++)
            {
                ListItem li;
                li = DropDownListIgnoreList.Items[iCnt];
                // Every drop-down item whose text equals the filter is selected, and the drop-down
                // handler runs for it; that handler moves the grid to the entry's page and ticks
                // it.
                if (li.Value.ToString() == TextBoxFilter.Text)
                {
                    li.Selected = true;
                    DropDownListIgnoreList_SelectedIndexChanged(null, new EventArgs());
                }
            }
            
        }
        
                                    
        /// <summary>
        /// The selected grid row decides what is deleted, through its ID_LBL value; the filter box
        /// only has to be non-empty. UpdateTable clears the selection so the reload does not
        /// re-tick a removed row.
        /// </summary>
        protected void ButtonDeleteURL_Click(object sender, EventArgs e)
        {
            DatabaseContext obj;
            string id = string.Empty;

            if (TextBoxFilter.Text == string.Empty)
            {
                PageWriter.WriteResource("Please enter a filter name");
                return;
            }


            obj = new DatabaseContext(Application["SqlConnString"].ToString());
            obj.cq.CommandText = "DELETE FROM tbl_IgnoredMessages WHERE pkID=@ID";

            UpdateTable(ref id, true);

            obj.cq.Parameters.AddWithValue("@ID", id);
            if (obj.ce.State == ConnectionState.Closed) obj.ce.Open();

            try
            {
                if (obj.cq.ExecuteNonQuery() < 1)
                {
                    PageWriter.WriteResource("Entry Not Deleted");
                }
            }
            finally
            {
                obj.ce.Close();
            }

            // Clearing the box leaves no filter text pointing at the entry that is now gone.
            TextBoxFilter.Text = string.Empty;
            GetData();
        }

        /// <summary>
        /// The selected row is found through UpdateTable without clearing the selection, so the
        /// same row stays ticked after the reload; the drop-down and grid are then moved to the
        /// entry carrying the new filter text.
        /// </summary>
        protected void ButtonEditURL_Click(object sender, EventArgs e)
        {
            DatabaseContext obj;
            string id = string.Empty;

            if (TextBoxFilter.Text == string.Empty)
            {
                PageWriter.WriteResource("Please enter a website or filter name");
                return;
            }

            UpdateTable(ref id, false);


            obj = new DatabaseContext(Application["SqlConnString"].ToString());
            obj.cp.CommandText = "UPDATE tbl_ignoredmessages SET Filter=@Filter , IgnoreUntil = @IgnoreUntil WHERE pkID=@ID";
            obj.cp.Parameters.AddWithValue("@Filter", TextBoxFilter.Text);
            try
            {
                obj.cp.Parameters.AddWithValue("@IgnoreUntil", ParseIgnoreUntil(TextBoxIgnoreUntil.Text));
            }
            catch
            {
                PageWriter.WriteResource("You Must Enter A Date Field for Ignore Until!");
                return;
            }
            
            obj.cp.Parameters.AddWithValue("@ID", id);
            if (obj.ce.State == ConnectionState.Closed) obj.ce.Open();

            try
            {
                if (obj.cp.ExecuteNonQuery() < 1)
                {
                    PageWriter.WriteResource("Entry Not Updated");
                }
            }
            finally
            {
                obj.ce.Close();
            }
            
            GetData();
            
            //move cursor to selected item in dropdown
            for (int iCnt = 0; iCnt < DropDownListIgnoreList.Items.Count; iCnt++)
            {
                ListItem li;
                li = DropDownListIgnoreList.Items[iCnt];
                if (li.Value.ToString() == TextBoxFilter.Text)
                {
                    li.Selected = true;
                    DropDownListIgnoreList_SelectedIndexChanged(null, new EventArgs());
                }
            }
            
        }

        /// <summary>
        /// Choosing Cancel in the browser dialog makes onclick return false, which stops the
        /// button's submit, so no delete postback happens without confirmation.
        /// </summary>
        protected void ButtonDeleteURL_PreRender(object sender, EventArgs e)
        {
            //Adds a javascript popup confirm message to the delete URL button
            ((Button)sender).Attributes.Add("onclick", "return confirm('Are You Sure?');");
        }

        protected void LabelDescription_Load(object sender, EventArgs e)
        {
            
        }

        protected void ButtonInsertURL_Click(object sender, EventArgs e)
        {
            
        }
        protected void DropDownListIgnoreList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            //If the selected item is "-Select-", which is the first item of 
            //DropDownList1, then skip, going no further.

            if (DropDownListIgnoreList.SelectedIndex == 0)
                return;

            //Store the SelectedValue that has been selected in a temporary
            //string.
            string selectedServer = DropDownListIgnoreList.SelectedValue;

            // GetData rebuilds the drop-down and so loses its selection, which is why the selected
            // text was taken first.
            GetData();

            //find the index of the selected value
            DataSet ds = ((DataTable)DataGridIgnMessages.DataSource).DataSet;
            int itemselected = -1;
            // The first row whose Filter matches, ignoring case under the invariant culture, gives
            // the entry's position in the whole table, not on a page.
            for (int iCnt = 0; iCnt < ds.Tables["T_List"].Rows.Count; iCnt++)
            {
                if (ds.Tables["T_List"].Rows[iCnt]["Filter"].ToString().ToLower(CultureInfo.InvariantCulture) == selectedServer.ToLower(CultureInfo.InvariantCulture))
                {
                    //if the current server in the list is the same as the selected value then break out the for loop                  
                    itemselected = iCnt;
                    break;
                }

            }

            if (itemselected == -1)
            {
                PageWriter.WriteResource(String.Format("Could not find entry matching {0}", selectedServer));
                return;
            }
            //find the page that the selected item is on in the datagrid

            int selectedpage = itemselected / DataGridIgnMessages.PageSize;

            // The page is the table position divided by PageSize, and the row on that page is the
            // remainder; with 15 rows per page, position 37 gives page 2 (the third page) and row
            // 7. The page goes into the session so the next GetData binds it.
            Session.Add("IM_CurrentPageIndex", selectedpage);

            // SelectedIndex is cleared before rebinding so GetData does not re-tick a row left
            // over from the previous page.
            DataGridIgnMessages.SelectedIndex = -1;
            GetData();

            //find the correct row in the datagrid and tick it
            DataGridIgnMessages.SelectedIndex = itemselected % DataGridIgnMessages.PageSize;
            // SelectedItem is now the row set from the remainder; its radio button is ticked and
            // its values are copied into the text boxes.
            DataGridItem i = (DataGridItem)DataGridIgnMessages.SelectedItem;

            RadioButton r = (RadioButton)i.FindControl("Selection_BTN");
            r.Checked = true;
            SelectDataGridRowRadioButton(i);
        }

        /// <summary>
        /// Copies the row's Filter and IgnoreUntil labels into the edit boxes, with the date
        /// rewritten in the day/month/year 24-hour format.
        /// </summary>
        private void SelectDataGridRowRadioButton(DataGridItem dguSelected)
        {
            String Filter = ((Label)dguSelected.FindControl("Filter_Lbl")).Text.ToString();
            String IgnoreUntil = ((Label)dguSelected.FindControl("IgnoreUntil_Lbl")).Text.ToString();
            TextBoxFilter.Text = Filter;
            TextBoxIgnoreUntil.Text = DateTime.Parse(IgnoreUntil).ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// First tries the exact day/month/year 24-hour format that the page itself writes, under
        /// the invariant culture, then falls back to DateTime.Parse under the current culture. Text
        /// that neither accepts throws, and both callers turn that into the "must enter a date"
        /// message.
        /// </summary>
        private static DateTime ParseIgnoreUntil(string text)
        {
            DateTime value;
            if (DateTime.TryParseExact(text, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            return DateTime.Parse(text);
        }
    }
}
