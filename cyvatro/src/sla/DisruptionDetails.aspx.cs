/*
 * Shows disruption rows that were stored in session as a DataView, and lets the user toggle each
 * row's on-time flag or export the rows as an Excel download. Page_Load turns away the read-only
 * role, opens the database connection held in DataAccess and binds the grid. RowDataBound then
 * runs one project query per row over that connection, RowEditing writes the toggled flag through
 * a stored procedure, and OnUnload closes the connection. Binding, editing and export all use the
 * same session DataView, so an edit changes what a later export writes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using hw;
using System.IO;
using System.Drawing;
using System.Web.Configuration;
using System.Globalization;


namespace sla
{
    public class WebFormDisruptionDetails : System.Web.UI.Page
    {
        protected HtmlLink stylesheet;
        protected HtmlGenericControl bodyElem;
        protected HtmlForm formDisruptionDetails;
        protected Button ButtonExport;
        protected Button ButtonBack;
        protected GridView GridViewDisruptionDetails;
        protected HitWaitControl.HitWaitBox HitWaitBox;

        /// <summary>
        /// Created in Page_Load on every request and used by the row and edit handlers, which need
        /// the connection open; OnUnload closes it.
        /// </summary>
        internal DatabaseContext DataAccess;

        /// <summary>
        /// Page Load event. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {

            // The session role must be set, because a missing value throws here. Response.Redirect
            // with one argument ends the response, so a read-only user never reaches the
            // connection code below.
            if (Session[hw.clsSEMS.ROLEID].ToString().ToUpper(CultureInfo.InvariantCulture) == clsSEMS.READONLYROLEID)
            {
                //No Rights
                Response.Redirect("DisruptionLog.aspx");
            }


            DataAccess = new DatabaseContext(Application[clsSystem.CONNECTIONSTRING].ToString());
            // Closing first does no harm if the connection is already closed, and it gives Open
            // the closed state it requires.
            DataAccess.objCon.Close();
            DataAccess.objCon.Open();

            // Binding happens on every request, postbacks included, so the rows are redrawn from
            // the session DataView before any click handler runs.
            BindGridView();
        }

        /// <summary>
        /// Page Unload event. Closes the connection opened in Page_Load.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnUnload(EventArgs e)
        {
            if (DataAccess != null && DataAccess.objCon != null)
                DataAccess.objCon.Close();
            base.OnUnload(e);
        }

        

        /// <summary>
        /// Search through the parent and child control collection recursively and return the control found.
        /// </summary>
        /// <param name="ParentControl"></param>
        /// <param name="strControlName"></param>
        /// <returns></returns>
        private static System.Web.UI.Control FindControl_Recursive(System.Web.UI.Control ParentControl, string strControlName)
        {
            // Is this the control we're looking for? 
            if (ParentControl.ID == strControlName)
                return ParentControl;

            // Depth-first search: each child's whole subtree is searched before the next child,
            // and the first match wins. Returns null when no control has the ID.
            foreach (System.Web.UI.Control ChildControl in ParentControl.Controls)
            {
                // What about this child and its children? 
                System.Web.UI.Control GrandChildControl = FindControl_Recursive(ChildControl, strControlName);

                // Did we find the control in this child's children? 
                if (GrandChildControl != null)
                    return GrandChildControl;
            }
            // Nothing found 
            return null;
        }

        


       

        private void BindGridView()
        {

            // If the session entry is missing, the cast gives null and the grid shows no rows.
            DataView dvDisruptionDetails = (DataView)Session[clsWfm.GRIDVIEWDISRUPTIONDETAILS];

            GridViewDisruptionDetails.DataSource = dvDisruptionDetails;
            GridViewDisruptionDetails.DataBind();
        }

        /// <summary>
        /// GridView Row Data Bound Event Handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridViewDisruptionDetails_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped; only data rows get the project list and
            // row colour.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridViewRow gvRow = e.Row;
                DataRowView drvGridView = (DataRowView)gvRow.DataItem;
                String strSubcontractorID = drvGridView["SubcontractorID"].ToString();
                // There is one query per data row, so a page of N rows costs N round trips on the
                // connection opened in Page_Load.
                String selQuery = "Select ProjectName, ProjectNumber from DisruptionLog d " +
                                                "inner join Project p on p.ProjectID = d.ProjectID " +
                                                "where p.SubcontractorID = @SubcontractorID";
                DataSet ds = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(selQuery, DataAccess.objCon);
                

                da.SelectCommand.Parameters.AddWithValue("SubcontractorID", strSubcontractorID);
                da.Fill(ds);
                da.Dispose();
                PlaceHolder ph = (PlaceHolder)gvRow.FindControl("projectPlaceHolder");
                // Project cells are written as literal HTML into the row's placeholder. Values are
                // HTML-encoded, and a subcontractor with no matching projects gets an empty table.
                ph.Controls.Add(new LiteralControl("<table>"));
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ph.Controls.Add(new LiteralControl("<tr>"));
                    ph.Controls.Add(new LiteralControl("<td>"));
                    ph.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(dr[clsSEMS.PROJECTNAME].ToString())));
                    ph.Controls.Add(new LiteralControl("</td>"));
                    ph.Controls.Add(new LiteralControl("<td>"));
                    ph.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(dr["ProjectNumber"].ToString())));
                    ph.Controls.Add(new LiteralControl("</td>"));
                    ph.Controls.Add(new LiteralControl("</tr>"));
                }
                ph.Controls.Add(new LiteralControl("</table>"));
                ds.Dispose();

                //Change the Color of the Row.
                Label lblProjectOnTime = (Label)gvRow.FindControl("LabelProjectOnTime");
                // The project table is already added before this return, so a row without the
                // label keeps its projects but gets no colour class.
                if (lblProjectOnTime == null) return;
                // bool.ToString gives "True", so the label must hold exactly that text; any other
                // text, including "true", marks the row critical.
                if ( lblProjectOnTime.Text == true.ToString())
                {
                    gvRow.CssClass = "GridViewBufferRowStyle";
                    
                }
                else
                {
                    gvRow.CssClass = "GridViewCriticalRowStyle";
                }
            }
        }


        /// <summary>
        /// GridView's GridViewEdit Event Handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridViewDisruptionDetails_RowEditing(object sender, GridViewEditEventArgs e)
        {
            DataView dv = (DataView)Session[clsWfm.GRIDVIEWDISRUPTIONDETAILS];
            // NewEditIndex is a position in the grid and is used as a position in the DataView,
            // which relies on the grid showing the view's rows in the same order.
            DataRow dr = dv[e.NewEditIndex].Row;
            // The edit button toggles the flag instead of opening an editor: "True" becomes false
            // and "False" becomes true, and a value bool.Parse cannot read throws.
            dr[clsSEMS.PROJECTONTIME] = !bool.Parse(dr[clsSEMS.PROJECTONTIME].ToString());

            Int32 drID = (int)dr[clsSEMS.DISRUPTIONLOGID];


            SqlCommand cmdUpdateDisruptionLogDetailsCmd = new SqlCommand(clsSEMS.SEMSSQLSTOREDPROCEDURE_UPDATEDISRUPTIONLOGDETAILS, DataAccess.objCon);
            cmdUpdateDisruptionLogDetailsCmd.CommandType = CommandType.StoredProcedure;

            cmdUpdateDisruptionLogDetailsCmd.Parameters.AddWithValue("@ProjectOnTime", dr[clsSEMS.PROJECTONTIME]);
            cmdUpdateDisruptionLogDetailsCmd.Parameters.AddWithValue("SubcontractorID", drID);


            // Opens the connection only if it is not already open, since Open on an open
            // connection throws.
            if (DataAccess.objCon.State != ConnectionState.Open) DataAccess.objCon.Open();

            cmdUpdateDisruptionLogDetailsCmd.ExecuteNonQuery();
            cmdUpdateDisruptionLogDetailsCmd.Dispose();
            // Setting EditIndex to -1 keeps the grid out of edit mode, and DataBind redraws it
            // from the changed DataView so the toggled value shows.
            GridViewDisruptionDetails.EditIndex = -1;

            this.DataBind();
        }



        /// <summary>
        /// On Back Button Clicked, navigate back to the log page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ButtonBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("DisruptionLog.aspx");
        }


        /// <summary>
        /// On "Export All to Excel" clicked, event handler
        /// will convert all the gridview rows to HTML text and export
        /// as excel sheet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ButtonExport_Click(object sender, EventArgs e)
        {
            Uri urlCurrent = Request.Url;
            // DateTime.Now is formatted with the current culture, so the name varies with server
            // locale. Spaces and hyphens are then stripped, so for example "Update Action
            // PlanByMonths" becomes "UpdateActionPlanByMonths".
            String strFileName = urlCurrent.Host + Request.Path + "Update Action PlanByMonths"
                         + DateTime.Now + "Details";

            strFileName = strFileName.Replace(" ", string.Empty);
            strFileName = strFileName.Replace("-", string.Empty);

            Response.Clear();
            // The body is an HTML table sent under the content type and attachment header taken
            // from clsWfm.
            Response.Write("\r\n");
            Response.ContentType = clsWfm.MIMETYPE;
            Response.AddHeader(clsWfm.CONTENTDISPOSITION, clsWfm.ATTACHMENTFILENAME + strFileName + clsWfm.XLSFILEEXTENSION);

            System.IO.StringWriter stringWrite = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            // A plain DataGrid is built in code so the export carries no paging, styling or
            // controls from the page's GridView.
            DataGrid dataGridDisruptionDetails = new DataGrid();
            dataGridDisruptionDetails.GridLines = GridLines.None;
            dataGridDisruptionDetails.AllowPaging = false;
            dataGridDisruptionDetails.HeaderStyle.Font.Bold = true;
            dataGridDisruptionDetails.BackColor = Color.Transparent;
            dataGridDisruptionDetails.ForeColor = Color.Black;

            for (int iDataGrid = 0; iDataGrid <= dataGridDisruptionDetails.Columns.Count - 1; iDataGrid++)
                dataGridDisruptionDetails.Columns[iDataGrid].SortExpression = null;

            if (Session[clsWfm.GRIDVIEWDISRUPTIONDETAILS] != null)
            {
                
                    DataView dvDisruptionDetails = (DataView)Session[clsWfm.GRIDVIEWDISRUPTIONDETAILS];

                dataGridDisruptionDetails.DataSource = dvDisruptionDetails;
                dataGridDisruptionDetails.DataBind();
                // The grid is rendered into a StringWriter instead of the page and then written
                // out; Response.End stops the page so none of its own markup follows the table.
                dataGridDisruptionDetails.RenderControl(htmlWrite);
                Response.Write(stringWrite.ToString());
                Response.End();

            }
            else
            {
                // Headers and content are all cleared so the attachment header set above is
                // dropped and the message shows as a normal page.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                PageWriter.WriteResource(clsMessages.NORECORDSTOEXPORT);
            }
        }
    }
}
