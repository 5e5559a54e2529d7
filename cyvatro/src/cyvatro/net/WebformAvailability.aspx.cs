/*
 * Renders per-site availability pie charts for a chosen month, quarter, half-year or year, and on
 * first load refreshes the stored schedule data before any chart is drawn. Page_Load sends
 * non-admin sessions away, fills the year list from the earliest slaData split up to the current
 * year, and reads the last send time. It then probes each network's report data: if no problem
 * rows turn up, RebuildSchedule splits, flags, bulk-writes and merges schedule rows since that
 * time, and the send time is moved to now. The period lists then pick a date range, either from
 * the range kept in Session or the current month, and their handlers pass it to DetailDataFetch,
 * which builds one Chart per result row into ChartPanel. All database work shares the one
 * connection in Database, which several methods open and some close, so callers reopen it before
 * running commands.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

using System.Web.UI.DataVisualization.Charting;
using System.Diagnostics;
using System.Drawing;

using HitWaitControl;

namespace cyvatro.net
{
/// <summary>
/// Code-behind page whose handlers all funnel into DetailDataFetch; instance fields live only for
/// one request, while the chosen range, click data and per-chart marks travel between requests
/// through Session.
/// </summary>
public class TWebformAvailability: System.Web.UI.Page
{
protected System.Web.UI.HtmlControls.HtmlLink stylesheet;

protected System.Web.UI.HtmlControls.HtmlGenericControl BodyTag;

protected System.Web.UI.HtmlControls.HtmlForm formAvailabilityChart;

protected HitWaitControl.HitWaitBox HitWaitBox;

/// <summary>
/// Index 0 selects a single month, 1 a quarter and 2 a half or full year;
/// DropDownListSelector_SelectedIndexChanged shows the matching list and runs its handler.
/// </summary>
protected System.Web.UI.WebControls.DropDownList DropDownListSelector;

/// <summary>
/// Filled on first load with one entry per year from the earliest data year to the current year;
/// its SelectedValue is the year text every period handler puts into the parsed date.
/// </summary>
protected System.Web.UI.WebControls.DropDownList DropDownListSelectedYear;

/// <summary>
/// SelectedIndex is month minus one, and SelectedValue is placed as the month number in the date
/// text built by the month and year handlers.
/// </summary>
protected System.Web.UI.WebControls.DropDownList DropDownListMonth;

/// <summary>
/// Indices 0 to 3 map to January–March, April–June, July–September and October–December in
/// DropDownListQuarter_SelectedIndexChanged.
/// </summary>
protected System.Web.UI.WebControls.DropDownList DropDownListQuarter;

/// <summary>
/// Index 0 covers January–June, 1 July–December and 2 the whole year, as read by
/// DropDownListYear_SelectedIndexChanged.
/// </summary>
protected System.Web.UI.WebControls.DropDownList DropDownListYear;

protected System.Web.UI.WebControls.Button ButtonBack;

/// <summary>
/// Shows the problem or out-of-date text on first load, or is emptied when the schedule rebuild
/// runs.
/// </summary>
protected System.Web.UI.WebControls.Label LabelActiveProblems;

/// <summary>
/// Receives one Chart per row produced by DetailDataFetch, in row order.
/// </summary>
protected System.Web.UI.WebControls.Panel ChartPanel;

// Globale variablen erklahen
internal bool AlternateRow;
/// <summary>
/// Text spliced in before the last closing parenthesis of the queries built by ScheduleQueryGet and
/// ReportQueryGet when their second argument is not blank; being static, a change here affects
/// every request.
/// </summary>
internal static string ExtraCondition = "WHERE (";
/// <summary>
/// Starts at 0 each request and grows by 400 for every second chart, giving charts pairwise left
/// positions of 0, 0, 400, 400, 800 and so on.
/// </summary>
internal int ChartLeftOffset = 0;
/// <summary>
/// Created in Page_Load and used by every database method through its sqlconnect; methods check the
/// state and open it when needed, and GetTSoftwareSetting closes it again.
/// </summary>
internal DatabaseContext Database;

/// <summary>
/// Inclusive hour test that allows ranges wrapping past midnight, since &amp;&amp; binds tighter
/// than ||. With von 8 and bis 17, hour 17 is in and 18 is out; with von 22 and bis 6, hours 23 and
/// 3 are in and 12 is out.
/// </summary>
internal bool IsHourInRange (int von, int bis, int zeitpunkt)
{
   return (von <= bis) && (von <= zeitpunkt && zeitpunkt <= bis) || (von > bis) && (von <= zeitpunkt || zeitpunkt <= bis); 
}

/// <summary>
/// Returns the last day of the month of datDatum with the time of day unchanged. For 15 Feb 2024
/// the month step gives 15 Mar and subtracting 15 days gives 29 Feb; for 31 Jan 2024 AddMonths
/// clamps to 29 Feb and subtracting 29 days gives 31 Jan.
/// </summary>
DateTime GetLetzterTag(DateTime datDatum)
{
DateTime  dat;
   dat = datDatum;
   dat = dat.AddMonths(1);
   dat = dat.AddDays(-dat.Day);
   return dat;
}

// Achtung heissen 1 Tag und nicht 1 Monat
DateTime GetErsterTag(DateTime datDatum) 
{
DateTime  dat;
   dat = datDatum;
   // Steps back Day minus one days, so 17 Mar 14:30 becomes 1 Mar 14:30; callers that need
   // midnight strip the time themselves, as RebuildSchedule does.
   dat = dat.AddDays(-(dat.Day - 1));
   return dat;
}

/// <summary>
/// First-request path: admin check, year list, problem probe, optional schedule rebuild, then
/// period selection that ends in DetailDataFetch. Postback path: a chart click value in the request
/// parameters is handed on to Diagram_Click, which redirects.
/// </summary>
protected void Page_Load(object sender, System.EventArgs e)
{
DateTime MinJahr;
DateTime MaxJahr;
   // Any session whose wbadmin value reads FALSE, in any letter case, is redirected to the
   // overview; Response.Redirect with only a URL ends the response, so nothing below runs for it.
   if (Session["wbadmin"].ToString().ToUpper(CultureInfo.InvariantCulture) == "FALSE")
   {
      Response.Redirect("Webformoverview.aspx");
   }

   // Makes the browser call the client-side DoMyOnLoad function when the body loads.
   BodyTag.Attributes.Add("onload","DoMyOnLoad();");
   Database = new DatabaseContext(Application["sqlConnectionString"].ToString());
   // Closing first lets the following Open succeed whatever state the new context left the
   // connection in, because closing an already closed SqlConnection does nothing while opening an
   // open one throws.
   Database.sqlconnect.Close();
   //
   //.. jetzt wird die Datenbankverbindung hergestellt ..
   Database.sqlconnect.Open();
   // Everything up to the else branch runs only on the first request; on postbacks the lists keep
   // their view state.
   if (Page.IsPostBack == false)
   {
      DropDownListSelectedYear.Items.Clear();
      if (Database.sqlconnect.State.ToString() != "Open")
      {
         Database.sqlconnect.Open();
      }
      // Earliest split value in slaData, which sets the first year shown in the year list.
      String firstquery = "Select top 1 split from slaData order by split asc";
      SqlCommand myCommandab = new SqlCommand(firstquery);
      myCommandab.Connection = Database.sqlconnect;
      SqlDataReader myReaderab = myCommandab.ExecuteReader();
      int minjahrzahl = 0;
      int maxjahrzahl = 0;
      try
      {
         // The result of Read is not checked; with no row or a null value the cast below throws,
         // is swallowed, and the fallback date parsed from a resource format with the current year
         // is kept.
         myReaderab.Read();
         MaxJahr = DateTime.Now;
         MinJahr = DateTime.Parse(String.Format(ResourceStrings.LookupString(2117587250), MaxJahr.Year));
         try
         {
            MinJahr = (DateTime)myReaderab[0];
         }
         catch
         {
         }
         minjahrzahl = MinJahr.Year;
         MaxJahr = DateTime.Now;
         maxjahrzahl = MaxJahr.Year;
      }
      finally
      {
         myReaderab.Close();
         myReaderab.Dispose();
         myCommandab.Dispose();
         // The connection is closed here, which is why later steps reopen it before issuing
         // commands.
         Database.sqlconnect.Close();
      }

         // Starts at -1 so that after the loop it is the index of the last added year, which is
         // the current year. With data from 2019 and the current year 2024, six items are added,
         // anzahl ends at 5 and "2024" is selected; the indexing needs the earliest year to be no
         // later than the current year.
         int anzahl = -1;

      // Bis Jahr ab Jahr
      for (int iindex_loopVariable = minjahrzahl; iindex_loopVariable <= maxjahrzahl; iindex_loopVariable++)
      {
         DropDownListSelectedYear.Items.Add(iindex_loopVariable.ToString());
         anzahl++;
      }
      DropDownListSelectedYear.Items[anzahl].Selected = true;

      // letzter Sendetag:
      DateTime LastSendTimeGet_Return = DateTime.MinValue;
      try
      {
         // A failed read or a null setting leaves LastSendTimeGet_Return at DateTime.MinValue;
         // GetTSoftwareSetting closes the connection in its finally block, hence the reopen check
         // below.
         LastSendTimeGet_Return = (DateTime)(GetTSoftwareSetting("LastSendTime"));
      }
      catch
      {
      }

      //Es wird geprüft, ob auf der Baustelle Probleme mit der Seite aufgetreten sind. Im Falle einer Meldung wird
      //statt der Grafik eine Info über die Probleme Ausgegeben
      Boolean probleme = false; //Boolen der abfragt ob es Probleme auf einer Baustelle gibt
      DataSet dsnet = this.LoadNetworks();
      if (Database.sqlconnect.State.ToString() != "Open")
      {
         Database.sqlconnect.Open();
      }
      // Each row of the networks result is checked by site; the first filtered report table that
      // still has rows sets probleme and stops checking that site's remaining NetWork rows.
      foreach (DataRow drdsnet in dsnet.Tables[0].Rows) //Für jede aktivierte Baustelle wird getestet
      {
         string strsite = drdsnet["Site"].ToString().Trim();
         SqlCommand myCommandloop=new SqlCommand("SELECT Cabinets,Name,IP FROM NetWork WHERE Site=@Site");
         myCommandloop.Parameters.AddWithValue("@Site", strsite);

         myCommandloop.Connection=Database.sqlconnect;
         DataTable dtloop = new DataTable();
         // Loading into a DataTable closes the SqlDataReader at once, so the same connection is
         // free for the adapter query issued inside the loop.
         using (SqlDataReader rdloop = myCommandloop.ExecuteReader())
         {
            dtloop.Load(rdloop);
         }
         DataTableReader myReaderloop = dtloop.CreateDataReader();
         if (myReaderloop.HasRows)
         {
            while (myReaderloop.Read())
            {
               string address = myReaderloop["IP"].ToString().Trim();
               string cabinets = myReaderloop["Cabinets"].ToString();
               string[] cabinetIds = cabinets.Split(new char [] {','});
               //
               //.. hier  wird der Baustellen - Report eingelesen -
               string  esrqlstring = ReportQueryGet(address, cabinets);

               DataTable dtfi = null;
               try
               {
                  SqlDataAdapter daab = new SqlDataAdapter(esrqlstring,Database.sqlconnect);
                  DataSet dsab = new DataSet();
                  daab.Fill(dsab);
                  //
                  //... eine Datensicht wird erzeugt, um bestimmte Daten herauszufiltern zu können...
                  DataView dvview = dsab.Tables[0].DefaultView;
                  // The base row filter comes from a resource, and cabinet clauses are appended to
                  // it. For cabinets "A,B" the suffix is " AND Cabinet='A' OR Cabinet='B'"
                  // followed by a closing parenthesis, so the combined expression must be balanced
                  // or the RowFilter assignment throws into the catch below.
                  dvview.RowFilter = ResourceStrings.LookupString(2117586555);
                  string filterstr = string.Empty;
                  bool firsttime = true;

                  foreach (string value in cabinetIds)
                  {
                     // Blank entries are skipped, so a list such as "A," yields only the clause
                     // for A.
                     if (value.Trim().Length >= 1)
                     {
                        if (firsttime)
                        {
                           filterstr = filterstr + string.Format(" AND Cabinet='{0}'",value.Trim());
                        }
                        else
                        {
                           filterstr = filterstr + string.Format(" OR Cabinet='{0}'",value.Trim());
                        }
                        firsttime = false;
                     }
                  }

                  if(!filterstr.EndsWith(")")&filterstr != string.Empty)
                  {
                     filterstr = filterstr + ")";
                  }
                  if (filterstr != string.Empty)
                  {
                     dvview.RowFilter = dvview.RowFilter + filterstr;
                  }

                  dtfi = dvview.ToTable();
                  if (dtfi.Rows.Count > 0)
                  {
                     probleme = true;
                     // Leaves only the inner while loop; the outer loop goes on with the next site
                     // and keeps probleme true unless a later exception resets it in the catch.
                     break;
                  }
               }
               catch(Exception ex)
               {
                  // Any exception while querying or filtering clears the flag, shows the
                  // out-of-date text and logs a warning containing the exception, then continues
                  // with the next NetWork row.
                  probleme = false;
                  LabelActiveProblems.Text = "Report data is out of date. Last updated: "+LastSendTimeGet_Return.ToString();
                  unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), "Error while fetching the last reporting time."+System.Environment.NewLine + ex.ToString(), EventLogEntryType.Warning, 55);
               }
            }
         }
         myCommandloop.Dispose();
      }
      Database.sqlconnect.Close();

      // RebuildSchedule must run before the send time is overwritten, because it selects schedule
      // rows starting at the old value; the new value is the moment of the rebuild.
      if (probleme == true)
      {
         LabelActiveProblems.Text = "Problems detected<br/> Report data is out of date. Last updated: "+LastSendTimeGet_Return.ToString();
      }
      else
      {
         LabelActiveProblems.Text = string.Empty;
         RebuildSchedule(LastSendTimeGet_Return);
         LastSendTimeGet_Return = DateTime.Now;
         WriteLastSendTime(LastSendTimeGet_Return);
      }

      //Hier wird der aktuelle Monat gesetzt beim erstmaligen abfruf der Seite
      if (Request.Params.Keys[0].ToLower().Contains("ctl00$maincontent$")==true)
      {
         // The range stored by an earlier DetailDataFetch call restores the selection; without it
         // no period is chosen and no chart is built on this request.
         if (Session["Baustellendatumvon"] != null)
         {
            DateTime firstMonth = DateTime.Parse(Session["Baustellendatumvon"].ToString()); //Eingehendes Startdatum
            DateTime lastMonth = DateTime.Parse(Session["Baustellendatumbis"].ToString()); //Eingehendes Enddatum
            DateTime rangeEnd = GetLetzterTag(lastMonth); //Letzter Tag des Enddatatums
            rangeEnd = rangeEnd.AddDays(1);
            TimeSpan span = rangeEnd.Subtract(firstMonth); //Enddatum - Startdatum = Zeitspanne
            // Length of the stored range in days, from the first start month to the day after the
            // end month. A stored range 1 Apr to 1 Jun gives 1 Jul minus 1 Apr, 91 days, so the
            // quarter branch runs; 1 May to 1 May gives 31 days, the month branch; 1 Jan to 1 Jun
            // gives 181 days, the year branch. Exactly 40 or 100 days match no branch.
            double dayCount = span.TotalDays; //Zeitspanne wird in Tage konvertiert

            //Die dayCount wird nun abgefragt nach verschiedenen Zeitrahmen, zB Tage,Monate oda Jahre
            //somit kann auf eine bestimmte bedingung gepr?ft werden und die passende DropDownlist wird ausgew?hlt,Chart wird generiert
            if (dayCount < 40) //Monat
            {
               DropDownListSelector.SelectedIndex = 0;
               DropDownListSelectedYear.ClearSelection();
               foreach (ListItem li in DropDownListSelectedYear.Items)
               {
                  if (li.Value.ToString() == lastMonth.Year.ToString())
                  {
                     li.Selected = true;
                    break;
                  }
               }
               DropDownListMonth.ClearSelection();
               // Month list index is zero-based, so May (5) selects index 4.
               DropDownListMonth.SelectedIndex = lastMonth.Month - 1;
               // Calls the selector handler directly to update list visibility and build the
               // charts for the restored period.
               DropDownListSelector_SelectedIndexChanged(sender, e);
            }
            if (dayCount > 40 & dayCount < 100) //Quartal
            {
               DropDownListSelector.SelectedIndex = 1;
               DropDownListSelectedYear.ClearSelection();
               foreach (ListItem li in DropDownListSelectedYear.Items)
               {
                  if (li.Value.ToString() == lastMonth.Year.ToString())
                  {
                     li.Selected = true;
                     break;
                  }
               }

               DropDownListQuarter.ClearSelection();
               // Start months 1 to 3 map to the first quarter and 10 to 12 to the last, but only
               // April and July exactly select the second and third; other start months leave the
               // quarter list with no selection after ClearSelection.
               if (firstMonth.Month < 4)
               {
                  DropDownListQuarter.SelectedIndex = 0;
               }
               if (firstMonth.Month == 4)
               {
                  DropDownListQuarter.SelectedIndex = 1;
               }
               if (firstMonth.Month == 7)
               {
                  DropDownListQuarter.SelectedIndex = 2;
               }
               if (firstMonth.Month >= 10)
               {
                  DropDownListQuarter.SelectedIndex = 3;
               }
               //
               DropDownListSelector_SelectedIndexChanged(sender, e);
            }
            if (dayCount > 100) //Jahr
            {
               DropDownListSelector.SelectedIndex = 2;
               DropDownListSelectedYear.ClearSelection();
               foreach (ListItem li in DropDownListSelectedYear.Items)
               {
                  if (li.Value.ToString() == lastMonth.Year.ToString())
                  {
                     li.Selected = true;
                     break;
                  }
               }
               DropDownListYear.ClearSelection();
   //
               if (firstMonth.Month == 1 & lastMonth.Month < 12)
               {
                  DropDownListYear.SelectedIndex = 0;
               }
               if (firstMonth.Month == 1 & lastMonth.Month == 12)
               {
                  DropDownListYear.SelectedIndex = 2;
               }
               if (firstMonth.Month == 7)
               {
                  DropDownListYear.SelectedIndex = 1;
               }
               DropDownListSelector_SelectedIndexChanged(sender, e);
            }
         }
      }
      else
      {
         // Without the control-prefix key, the current month of the latest year, selected above,
         // is shown.
         DropDownListMonth.ClearSelection();
         DropDownListMonth.SelectedIndex = DateTime.Now.Month - 1;
         DropDownListMonth_SelectedIndexChanged(sender, e);
      }
   }
   else
   {
      // On postback the value at position 1 of the merged parameters is checked for the
      // chart-table marker text; that value is also the Session key holding the DataView to pass
      // on as ChartClicked.
      if (Request.Params[1].ToLower().Contains("cyvatro.nettables")==true)
      {
          String CabinetsArray = Request.Params[1].Trim();
          DataView DataViewBackup = (DataView)Session[CabinetsArray];
          Session.Add("ChartClicked", DataViewBackup);
          // Diagram_Click redirects to the table page, taking the stored ChartClicked view with
          // the user.
          Diagram_Click(sender, new ImageMapEventArgs(Request.Params[1]));
          if (DropDownListSelector.SelectedIndex == 0)
          {
              DropDownListMonth_SelectedIndexChanged(sender, e);
          }
          if (DropDownListSelector.SelectedIndex == 1)
          {
              DropDownListQuarter_SelectedIndexChanged(sender, e);
          }
          if (DropDownListSelector.SelectedIndex == 2)
          {
              DropDownListYear_SelectedIndexChanged(sender, e);
          }
      }
      // Same handling for a marker value at position 2; afterwards the stored range, if any, is
      // fetched again.
      if (Request.Params[2].ToLower().Contains("cyvatro.nettables")==true)
      {
          String CabinetsArray = Request.Params[2].Trim();
          DataView DataViewBackup = (DataView)Session[CabinetsArray];
          Session.Add("ChartClicked", DataViewBackup);
          Diagram_Click(sender, new ImageMapEventArgs(Request.Params[1]));

          if (Session["Baustellendatumvon"] != null)
          {
             DateTime firstMonth = DateTime.Parse(Session["Baustellendatumvon"].ToString());
             DateTime lastMonth = DateTime.Parse(Session["Baustellendatumbis"].ToString());

             DetailDataFetch(firstMonth, lastMonth, new object());
          }
      }
   }
}

private DataSet RunQuerySince( string query, DateTime startTime)
{
   DataSet ds = new DataSet();
   SqlDataAdapter daab = new SqlDataAdapter(query, Database.sqlconnect);
   daab.SelectCommand.Parameters.AddWithValue("@netztime", startTime);
   daab.Fill(ds);
   daab.Dispose();
   return ds;
}

/// <summary>
/// Doubles single quotes so the value can sit inside a quoted SQL literal; "O'Neil" becomes
/// "O''Neil".
/// </summary>
private static string SqlLiteralText(string value)
{
   return value.Replace("'", "''");
}

/// <summary>
/// Builds the schedule query from a resource base plus one cabinet clause per comma entry of the
/// first argument, quoting each through SqlLiteralText. Unlike the view filters, blank entries are
/// kept, so "A," gives " AND Cabinet='A' OR Cabinet=''" and a closing parenthesis.
/// </summary>
private string ScheduleQueryGet(string escab, string esnet)
{
   string strssave = escab; string[] daves = strssave.Split(new char[] {','});
   string secquery = ResourceStrings.LookupString(2117586133); bool firsttime = true; string strfilter = string.Empty; foreach (string value in daves)
      {
         if (firsttime)
         {
            strfilter += string.Format(" AND Cabinet='{0}'", SqlLiteralText(value.Trim()));
         }
         else
         {
            strfilter += string.Format(" OR Cabinet='{0}'", SqlLiteralText(value.Trim()));
         }
         firsttime = false;
      }
      // String.Split returns at least one entry even for empty input, so the filter is never empty
      // and always ends with ")", which gives LastIndexOf a valid position for the insert below.
      if (!strfilter.EndsWith(")") & strfilter != string.Empty)
      {
         strfilter += ")";
      }
      secquery += strfilter;
      // ExtraCondition is inserted directly before the final ")" only when the second argument has
      // non-blank text and the built query does not contain the text "null".
      if (esnet.Trim().Length > 0 && !secquery.Contains("null"))
      {
         secquery = secquery.Insert(secquery.LastIndexOf(")"), ExtraCondition);
      }
   return secquery;
}

/// <summary>
/// For each network, selects schedule rows since an_dtm, keeps the rows matching the filter and
/// cabinets, splits rows crossing a month boundary, marks whether each lies in service time,
/// bulk-writes the distinct rows and stores merged overlapping intervals as blocks. Any exception
/// stops the whole rebuild, is logged as an error and produces an error message on the page.
/// </summary>
internal void RebuildSchedule(DateTime an_dtm)
{
try {
   string colNetworkId = ResourceStrings.LookupString(2117585516);
   string colMessage = ResourceStrings.LookupString(2117563975);
   string colFrom = ResourceStrings.LookupString(2117585748);
   string colTo = ResourceStrings.LookupString(2117598231);
   string colServiceTime = ResourceStrings.LookupString(2117562665);
   string separator = ResourceStrings.LookupString(2117558105);
   string noneValue = ResourceStrings.LookupString(2117561165);

   DataSet networks = this.LoadNetworks();
   foreach (DataRow networkRow in networks.Tables[0].Rows)
   {
      string ipaddr= networkRow["IP"].ToString().Trim();
      string Stationskurz = networkRow["Cabinets"].ToString();
      string[] arrNetworkNr = Stationskurz.Split(new char [] {','});
      string servicedays = networkRow[ResourceStrings.LookupString(2117586213)].ToString();
      string servicehours = networkRow[ResourceStrings.LookupString(2117586177)].ToString();
      string scheduleQuery = ScheduleQueryGet(ipaddr, Stationskurz);
      // A resource fragment is appended after the cabinet part of the query before it runs with
      // @netztime set to an_dtm.
      scheduleQuery += ResourceStrings.LookupString(2117585644);

      DataSet dataz = RunQuerySince(scheduleQuery, an_dtm);
      DataView dvview1 = dataz.Tables[0].DefaultView;
      dvview1.RowFilter = ResourceStrings.LookupString(2117585614);
      string filterstr = string.Empty;
      bool firsttime = true;

      foreach (string value in arrNetworkNr)
      {
         if (value.Trim().Length >= 1)
         {
            if (firsttime)
            {
               filterstr = filterstr + string.Format(" AND Cabinet='{0}'", value.Trim());
            }
            else
            {
               filterstr = filterstr + string.Format(" OR Cabinet='{0}'", value.Trim());
            }
            firsttime = false;
         }
      }

      if (!filterstr.EndsWith(")") & filterstr != string.Empty)
      {
         filterstr = filterstr + ")";
      }
      if (filterstr != string.Empty)
      {
         dvview1.RowFilter = dvview1.RowFilter + filterstr;
      }

      DataTable dtfile1 = dvview1.ToTable();
      if (dtfile1.Rows.Count > 0)
      {
         // Three columns are added so every row can carry the network id, a further integer and
         // the service-time flag; Copy then Rows.Clear gives dtsplit the same schema with no rows.
         dtfile1.Columns.Add(colNetworkId, typeof(int));
         dtfile1.Columns.Add(ResourceStrings.LookupString(2117585523), typeof(int));
         dtfile1.Columns.Add(colServiceTime, typeof(bool));
         DataTable dtsplit = dtfile1.Copy();
         dtsplit.Rows.Clear();

         // Meldungen, die ueber einen Monatswechsel gehen, werden aufgeteilt
         foreach (DataRow dr in dtfile1.Rows)
         {
            string message = dr[colMessage].ToString();
            // Rows whose message contains any of four resource texts are dropped and never reach
            // the schedule.
            if (!message.Contains(ResourceStrings.LookupString(2117585487)) && !message.Contains(ResourceStrings.LookupString(2117585424)) && !message.Contains(ResourceStrings.LookupString(2117585882)) && !message.Contains(ResourceStrings.LookupString(2117585777)))
            {
               DateTime startDate = DateTime.Parse(dr[ResourceStrings.LookupString(2117564027)].ToString());
               DateTime endDate = DateTime.Parse(dr[ResourceStrings.LookupString(2117563458)].ToString());
               // Rows that ended before the rebuild start time are dropped.
               if (!(endDate < an_dtm))
               {
                  // Splits a row whose start and end lie in different months into two rows. For 30
                  // Jan 22:00 to 2 Feb 03:00, monthEnd becomes 31 Jan 23:59:59 and monthStart 1
                  // Feb 00:00; the new row covers 1 Feb 00:00 to the original end, 1620 minutes,
                  // and the original row ends at 31 Jan 23:59:59 with about 1560 minutes. Only the
                  // start and end months get a row, so months in between are not covered.
                  if (startDate.Month != endDate.Month)
                  {
                     DateTime monthEnd = GetLetzterTag(startDate);
                     monthEnd = monthEnd.AddHours(23 - monthEnd.Hour);
                     monthEnd = monthEnd.AddMinutes(59 - monthEnd.Minute);
                     monthEnd = monthEnd.AddSeconds(59 - monthEnd.Second);
                     DateTime monthStart = GetErsterTag(endDate);
                     monthStart = monthStart.AddHours(-1 * monthStart.Hour);
                     monthStart = monthStart.AddMinutes(-1 * monthStart.Minute);
                     monthStart = monthStart.AddSeconds(-1 * monthStart.Second);
                     dr[colNetworkId] = int.Parse(networkRow[colNetworkId].ToString());

                     DataRow drNext = dtsplit.NewRow();
                     object[] items = dr.ItemArray;
                     int index = 0;
                     // Copies by position: column 3 gets the new start, column 0 the minutes up to
                     // the original end read from column 4, and the rest unchanged, so the query's
                     // column order must keep minutes at 0, start at 3 and end at 4.
                     foreach (object item in items)
                     {
                        if (index == 3)
                        {
                           drNext[index] = monthStart;
                        }
                        else if (index == 0)
                        {
                           DateTime originalEnd = DateTime.Parse(items[4].ToString());
                           drNext[index] = originalEnd.Subtract(monthStart).TotalMinutes;
                        }
                        else
                        {
                           drNext[index] = item;
                        }
                        index++;
                     }
                     dtsplit.Rows.Add(drNext);

                     TimeSpan firstPart = monthEnd.Subtract(startDate);
                     dr[4] = monthEnd;
                     dr[0] = firstPart.TotalMinutes;
                  }
                  dr[colNetworkId] = int.Parse(networkRow[colNetworkId].ToString());

                  // A DataRow belongs to one table, so the values are copied into a new row of
                  // dtsplit rather than adding dr itself; the shortened first part is added after
                  // the second part created above.
                  DataRow drCopy = dtsplit.NewRow();
                  object[] copyItems = dr.ItemArray;
                  int copyIndex = 0;
                  foreach (object item in copyItems)
                  {
                     drCopy[copyIndex] = item;
                     copyIndex++;
                  }
                  dtsplit.Rows.Add(drCopy);
               }
            }
         }
         // Renames the two resource-named columns to the From and To names used by the
         // service-time check and the distinct projection below.
         dtsplit.Columns[ResourceStrings.LookupString(2117585732)].ColumnName = colFrom;
         dtsplit.Columns[ResourceStrings.LookupString(2117585720)].ColumnName = colTo;

         // Pruefen, ob die Meldung in die Servicezeit faellt
         if (servicedays.ToLower().Trim() != noneValue)
         {
            string days = servicedays.Trim();
            // A service days text containing the separator is a range and is replaced by one of
            // two resource day lists, chosen by whether it contains a further resource text.
            if (servicedays.Contains(separator))
            {
               if (servicedays.ToLower().Trim().Contains(ResourceStrings.LookupString(2117585666)))
               {
                  days = ResourceStrings.LookupString(2117585689);
               }
               else
               {
                  days = ResourceStrings.LookupString(2117585098);
               }
            }
            if (days.ToLower().Contains(ResourceStrings.LookupString(2117585116)))
            {
               days = ResourceStrings.LookupString(2117585069);
            }
            foreach (DataRow dr in dtsplit.Rows)
            {
               DateTime fromDate = (DateTime)dr[colFrom];
               DateTime toDate = (DateTime)dr[colTo];
               string fromDay = fromDate.DayOfWeek.ToString();
               string toDay = toDate.DayOfWeek.ToString();
               // Since | binds tighter than &&, this reads as (start day listed or end day listed)
               // and service hours not none. DayOfWeek names are English, such as "Monday", and
               // are matched case-insensitively inside the day list.
               if (days.ToLower().Contains(fromDay.ToLower()) | days.ToLower().Contains(toDay.ToLower()) && !servicehours.ToLower().Trim().Contains(noneValue))
               {
                  if (string.IsNullOrEmpty(servicehours.Trim()))
                  {
                     // With an empty service hours text the loop stops at the first matching row,
                     // leaving this and later rows unflagged.
                     break;
                  }
                  // Service hours are read as two integers around the separator. With 8 and 17, a
                  // row from 09:10 to 17:00 gets true; from 09:10 to 17:20 the end hour is still
                  // 17, but the minute check below clears startInRange and the row gets false.
                  int hourFrom = int.Parse(servicehours.Substring(0, servicehours.IndexOf(separator)));
                  int hourTo = int.Parse(servicehours.Substring(servicehours.IndexOf(separator) + 1));
                  bool startInRange = IsHourInRange(hourFrom, hourTo, fromDate.Hour);
                  bool endInRange = IsHourInRange(hourFrom, hourTo, toDate.Hour);
                  if (toDate.Hour == hourTo && toDate.Minute > 0)
                  {
                     startInRange = false;
                  }
                  if (startInRange & endInRange)
                  {
                     dr[colServiceTime] = true;
                  }
                  else
                  {
                     dr[colServiceTime] = false;
                  }
               }
            }
         }

         DataView dvsplit = dtsplit.DefaultView;
         dvsplit.RowFilter = ResourceStrings.LookupString(2117585614);
         // Applies the resource filter again and keeps distinct rows across the seven listed
         // columns, so duplicates produced by the copies above are written once.
         DataTable dtschedule = dvsplit.ToTable(true, new string[] { ResourceStrings.LookupString(2117557852), colFrom, colTo, colMessage, ResourceStrings.LookupString(2117585006), ResourceStrings.LookupString(2117564712), colServiceTime });
         WriteSchedule(dtschedule);

         // Next block id is one above the current maximum returned by the resource query; a null
         // maximum fails the cast and leaves the id at 1.
         int scheduleId = 1;
         SqlCommand cmdmax = new SqlCommand(ResourceStrings.LookupString(2117585013));
         cmdmax.Connection = Database.sqlconnect;
         if (Database.sqlconnect.State != ConnectionState.Open)
         {
            Database.sqlconnect.Open();
         }
         SqlDataReader rdmax = cmdmax.ExecuteReader();
         try
         {
            rdmax.Read();
            try
            {
               scheduleId = (int)rdmax[0] + 1;
            }
            catch
            {
            }
         }
         finally
         {
            rdmax.Close();
            rdmax.Dispose();
         }

         // Ueberlappende Zeitraeume werden zu Bloecken zusammengefasst
         int networkId = int.Parse(networkRow[colNetworkId].ToString());
         // Merges rows chained by overlap into blocks. Rows 10:00–11:00, 10:30–12:00, 13:00–14:00:
         // for i 0, rows 0 and 1 chain (10:30 lies in 10:00–11:00), row 2 does not, so block
         // 10:00–12:00 is saved and i becomes 1 before the loop increments it to 2; then
         // 13:00–14:00 is saved when j reaches the row count. Each row is compared with the
         // previous chained row, not with the whole block so far.
         for (int i = 0; i < dtschedule.Rows.Count; i++)
         {
            DateTime blockStart = DateTime.MinValue;
            DateTime blockEnd = DateTime.MinValue;
            DateTime currentFrom = (DateTime)dtschedule.Rows[i][colFrom];
            DateTime currentTo = (DateTime)dtschedule.Rows[i][colTo];
            int merged = 0;
            for (int j = i; j <= dtschedule.Rows.Count; j++)
            {
               bool inServiceTime = false;
               try
               {
                  // The service flag of the block's first row decides the block; a null value
                  // fails the cast and counts as false.
                  inServiceTime = (bool)dtschedule.Rows[i][colServiceTime];
               }
               catch
               {
               }
               if (j == dtschedule.Rows.Count)
               {
                  SaveScheduleBlock(scheduleId, blockStart, blockEnd, networkId, inServiceTime);
                  i = i + merged - 1;
                  break;
               }
               DateTime nextFrom = (DateTime)dtschedule.Rows[j][colFrom];
               DateTime nextTo = (DateTime)dtschedule.Rows[j][colTo];
               if (nextFrom >= currentFrom && nextFrom <= currentTo)
               {
                  currentFrom = nextFrom;
                  currentTo = nextTo;
                  blockStart = (DateTime)dtschedule.Rows[i][colFrom];
                  if ((DateTime)dtschedule.Rows[j][colTo] > blockEnd)
                  {
                     blockEnd = (DateTime)dtschedule.Rows[j][colTo];
                  }
               }
               else
               {
                  SaveScheduleBlock(scheduleId, blockStart, blockEnd, networkId, inServiceTime);
                  i = i + merged - 1;
                  break;
               }
               merged++;
            }
            // Every saved block takes a new id.
            scheduleId++;
         }
      }
   }
   }
   catch(Exception ex)
   {
      unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), "Datumswertfehler: "+ex.Message, EventLogEntryType.Error, 112);
      PageWriter.WriteResource("Error in processing the charting stuff...");
   }
}

/// <summary>
/// Writes one block through two resource-defined commands: first the id, start, end and network,
/// then a detail row with the same values, the length in minutes and the service-time flag. A block
/// 10:00 to 12:00 stores 120 minutes. The connection is left open afterwards.
/// </summary>
private void SaveScheduleBlock(int scheduleId, DateTime blockStart, DateTime blockEnd, int networkId, bool inServiceTime)
{
   SqlCommand cmdblock = new SqlCommand(ResourceStrings.LookupString(2117584959), Database.sqlconnect);
   cmdblock.Parameters.AddWithValue(ResourceStrings.LookupString(2117562372), scheduleId);
   cmdblock.Parameters.AddWithValue(ResourceStrings.LookupString(2117585309), blockStart);
   cmdblock.Parameters.AddWithValue(ResourceStrings.LookupString(2117585248), blockEnd);
   cmdblock.Parameters.AddWithValue(ResourceStrings.LookupString(2117585226), networkId);
   if (Database.sqlconnect.State != ConnectionState.Open)
   {
      Database.sqlconnect.Open();
   }
   cmdblock.ExecuteNonQuery();
   cmdblock.Dispose();

   SqlCommand cmddetail = new SqlCommand(ResourceStrings.LookupString(2117585240), Database.sqlconnect);
   cmddetail.Parameters.AddWithValue(ResourceStrings.LookupString(2117562372), scheduleId);
   cmddetail.Parameters.AddWithValue(ResourceStrings.LookupString(2117585226), networkId);
   cmddetail.Parameters.AddWithValue(ResourceStrings.LookupString(2117585309), blockStart);
   cmddetail.Parameters.AddWithValue(ResourceStrings.LookupString(2117584506), blockEnd);
   cmddetail.Parameters.AddWithValue(ResourceStrings.LookupString(2117584461), blockEnd.Subtract(blockStart).TotalMinutes);
   cmddetail.Parameters.AddWithValue(ResourceStrings.LookupString(2117584476), inServiceTime);
   if (Database.sqlconnect.State != ConnectionState.Open)
   {
      Database.sqlconnect.Open();
   }
   cmddetail.ExecuteNonQuery();
   cmddetail.Dispose();
}

/// <summary>
/// Bulk-inserts the schedule rows in one call under a table lock, with triggers fired and the write
/// wrapped in the bulk copy's own transaction. Each mapping names the same column on both sides, so
/// the table passed in needs those column names; SqlBulkCopy requires the connection to be open,
/// hence the check before writing.
/// </summary>
private void WriteSchedule(DataTable dtschedule)
{
   SqlBulkCopy bulkcopy = new SqlBulkCopy(Database.sqlconnect, SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.UseInternalTransaction, null);
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117585516), ResourceStrings.LookupString(2117585516));
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117585748), ResourceStrings.LookupString(2117585748));
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117598231), ResourceStrings.LookupString(2117598231));
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117563975), ResourceStrings.LookupString(2117563975));
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117585006), ResourceStrings.LookupString(2117585006));
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117564712), ResourceStrings.LookupString(2117564712));
   bulkcopy.ColumnMappings.Add(ResourceStrings.LookupString(2117562665), ResourceStrings.LookupString(2117562665));
   bulkcopy.DestinationTableName = ResourceStrings.LookupString(2117584794);
   if (Database.sqlconnect.State != ConnectionState.Open)
   {
      Database.sqlconnect.Open();
   }
   bulkcopy.WriteToServer(dtschedule);
   bulkcopy.Close();
   dtschedule.Dispose();
}

/// <summary>
/// Reads one column of a settings row by name. The name is limited to letters, digits and
/// underscores because it is concatenated into the query text; null or any other text returns null
/// without querying. If no row comes back, the column read throws to the caller, and the connection
/// is closed in every case.
/// </summary>
public object GetTSoftwareSetting(string Column)
{
   object setting = null;
   if (Column == null || !Regex.IsMatch(Column, @"^\w+$"))
   {
      return setting;
   }
   // The query text is two resource fragments around the column name, then formatted with a third
   // resource as its {0} argument.
   string settingquery = string.Format(ResourceStrings.LookupString(2117584739) + Column + ResourceStrings.LookupString(2117584765), ResourceStrings.LookupString(2117537326));
   SqlCommand cmdsetting = new SqlCommand(settingquery, Database.sqlconnect);
   if (Database.sqlconnect.State != ConnectionState.Open)
   {
      Database.sqlconnect.Open();
   }
   SqlDataReader rdsetting = cmdsetting.ExecuteReader();
   try
   {
      rdsetting.Read();
      setting = rdsetting[Column];
   }
   finally
   {
      Database.sqlconnect.Close();
      cmdsetting.Dispose();
      rdsetting.Dispose();
   }
   return setting;
}

/// <summary>
/// Stores the given time through a resource-defined statement with one parameter; the connection is
/// opened if needed and left open.
/// </summary>
private void WriteLastSendTime(DateTime lastsend)
{
   string sendquery = ResourceStrings.LookupString(2117584683);
   SqlCommand cmdsend = new SqlCommand(sendquery, Database.sqlconnect);
   cmdsend.Parameters.AddWithValue(ResourceStrings.LookupString(2117584664), lastsend);
   if (Database.sqlconnect.State != ConnectionState.Open)
   {
      Database.sqlconnect.Open();
   }
   cmdsend.ExecuteNonQuery();
   cmdsend.Dispose();
}

/// <summary>
/// Returns all network rows from a resource query; callers read Site, IP, Cabinets and
/// resource-named columns from the first table.
/// </summary>
private DataSet LoadNetworks()
{
   string netquery = ResourceStrings.LookupString(2117584104);
   DataSet dsnet = new DataSet();
   SqlDataAdapter danet = new SqlDataAdapter(netquery, Database.sqlconnect);
   danet.Fill(dsnet);
   danet.Dispose();
   return dsnet;
}

protected void Button1_Click(object sender, EventArgs e)
{
}

/// <summary>
/// True when the date is not later than the current local time; the first of the current month
/// passes, the first of next month fails.
/// </summary>
public static bool validateDateNotFuture(DateTime ParDate)
{
   bool returnValue;
   try
   {
      DateTime checkdate = ParDate;
      returnValue = checkdate <= DateTime.Now;
   }
   catch
   {
      returnValue = false;
   }
   return returnValue;
}

/// <summary>
/// Builds the charts for the months from firstMonth to lastMonth. It loads slaData rows in the
/// range, adds a synthetic row for each network that lacks detail data, computes uptime and
/// downtime percentages per row, and adds one configured pie Chart per row to ChartPanel. Only the
/// range start is tested against the future, so a period that has begun but not ended is accepted.
/// </summary>
private void DetailDataFetch(DateTime firstMonth, DateTime lastMonth, object sender)
{
   DateTime detdate = firstMonth;
   DateTime rangeStart = GetErsterTag(detdate);
   // The end bound is the first day after the month of lastMonth. For example, lastMonth in June
   // gives 1 Jul 00:00. Together with rangeStart on the first of the start month, this covers whole
   // months.
   DateTime rangeEnd = GetLetzterTag(lastMonth); rangeEnd = rangeEnd.AddDays(1);
   if (validateDateNotFuture(rangeStart) == false)
   {
      PageWriter.WriteResource("You cannot select periods which are in future");
   }
   else
   {
      // Session.Add replaces an existing key, so the range of the last successful fetch is what
      // Page_Load restores on a later first load.
      Session.Add("Baustellendatumvon", firstMonth);
      Session.Add("Baustellendatumbis", lastMonth);
   //
   //... hier werden die SQL - Sätze mit den aktuellen Berechnungsdaten zusammengestellt ..
   string qltxt = "select * from slaData WHERE (ChangesToFrom >=@chgfromdate) AND (ChangesToFrom <=@chghtodate) order by ChangesToFrom ASC";
   DataSet ds = new DataSet();
   SqlDataAdapter daa = new SqlDataAdapter(qltxt,Database.sqlconnect);
   daa.SelectCommand.Parameters.AddWithValue("@chgfromdate", rangeStart);
   daa.SelectCommand.Parameters.AddWithValue("@chghtodate", rangeEnd);
   daa.Fill(ds);

   // Extra untyped column, created as string, that receives "True" or "False" for synthetic rows
   // and is later read back with bool.TryParse.
   ds.Tables[0].Columns.Add(ResourceStrings.LookupString(2117583592));
   daa.Dispose();

   DataSet dsnet = this.LoadNetworks();

   foreach (DataRow drnet in dsnet.Tables[0].Rows)
   {
      string netsite = drnet["Site"].ToString().Trim();
      int detailid = int.Parse(drnet[ResourceStrings.LookupString(2117585516)].ToString());
      string detailtyp = drnet[ResourceStrings.LookupString(2117563975)].ToString();

      // First per-network check with the range and network id; only whether it returns rows
      // matters, and the reader is closed at once so the next command can use the connection.
      qltxt = ResourceStrings.LookupString(2117583613);
      SqlCommand cmdp = new SqlCommand();
      cmdp.Connection = Database.sqlconnect;
      if (Database.sqlconnect.State != ConnectionState.Open)
      {
         Database.sqlconnect.Open();
      }
      cmdp.CommandText = qltxt;
      cmdp.Parameters.AddWithValue(ResourceStrings.LookupString(2117583425), rangeStart);
      cmdp.Parameters.AddWithValue("@chghtodate", rangeEnd);
      cmdp.Parameters.AddWithValue(ResourceStrings.LookupString(2117583444), detailid);
      SqlDataReader datire = null;
      try
      {
         datire = cmdp.ExecuteReader();
      }
      finally
      {
         cmdp.Dispose();
      }

   //... hier werden keine Datensätze gefunden ..
      bool hasdetail = datire.HasRows;
      datire.Close();
      // A network with no rows gets a synthetic row with a resource-defined integer in the
      // downtime column and status "False"; otherwise a second resource query runs, and if that
      // one is empty the synthetic row gets status "True".
      if (hasdetail == false)
      {
         DataRow drat = ds.Tables[0].NewRow();
         drat["Site"] = netsite.Trim();
         drat[ResourceStrings.LookupString(2117563975)] = detailtyp.Trim();
         drat[ResourceStrings.LookupString(2117583418)] = int.Parse(ResourceStrings.LookupString(2117561179));
         drat[ResourceStrings.LookupString(2117583592)] = bool.FalseString;
         ds.Tables[0].Rows.Add(drat);
      }
      else
      {
         qltxt = ResourceStrings.LookupString(2117583360);
         cmdp = new SqlCommand();
         cmdp.Connection = Database.sqlconnect;
         cmdp.CommandText = qltxt;
         cmdp.Parameters.AddWithValue(ResourceStrings.LookupString(2117583425), rangeStart);
         cmdp.Parameters.AddWithValue("@chghtodate", rangeEnd);
         cmdp.Parameters.AddWithValue(ResourceStrings.LookupString(2117583444), detailid);
         SqlDataReader scr = null;
         try
         {
            scr = cmdp.ExecuteReader();
         }
         finally
         {
            cmdp.Dispose();
         }
         bool hasback = scr.HasRows;
         scr.Close();
         if (hasback == false)
         {
            DataRow drback = ds.Tables[0].NewRow();
            drback["Site"] = netsite.Trim();
            drback[ResourceStrings.LookupString(2117563975)] = detailtyp.Trim();
            drback[ResourceStrings.LookupString(2117583418)] = int.Parse(ResourceStrings.LookupString(2117561179));
            drback[ResourceStrings.LookupString(2117583592)] = bool.TrueString;
            ds.Tables[0].Rows.Add(drback);
         }
      }
   }

   // Example for a 31-day month: 44640 minutes in the range. With 446 minutes of downtime, downtimePercent
   // is about 0.999, so availability shows 99.00 and downtime 1.00.
   TimeSpan detdifference = rangeEnd.Subtract(rangeStart);
   double rangeMinutes = detdifference.TotalMinutes;
   ds.Tables[0].Columns.Add("CalSumTime");
   ds.Tables[0].Columns.Add(ResourceStrings.LookupString(2117583692));
   int detortq = 0;

   DataView dvmain = ds.Tables[0].DefaultView;
   // Sorting by Status descending decides the order, and thus the left positions, of the charts;
   // the slaData rows have to carry a Status column for the sort to work.
   dvmain.Sort = " Status  DESC";
   DataTable dtmain = dvmain.ToTable();

   foreach (DataRow dr in dtmain.Rows)
   {
      int downtimeMinutes = int.Parse(dr[ResourceStrings.LookupString(2117583418)].ToString());
      // Percent of the range that was down. A 30-day month has 43200 minutes; 216 down minutes
      // give 0.5, so CalSumTime shows 99.50 and the downtime column 0.50.
      double downtimePercent = (downtimeMinutes / rangeMinutes) * 100;
      decimal dtcab = new decimal(100) - decimal.Parse(downtimePercent.ToString());
      bool xstatus = false;
      // A status text that is not a boolean leaves xstatus false.
      bool.TryParse(dr[ResourceStrings.LookupString(2117583592)].ToString(), out xstatus);
      decimal xval = new decimal(100) - dtcab;

      //.. hier wird eine Prozentzahl für die Zeiten in den verschiedenen Kästen ausgerechnet ..
      dr["CalSumTime"] = dtcab.ToString("N2");
      dr[ResourceStrings.LookupString(2117583692)] = xval.ToString("N2");

      List<double> listvalue = new List<double>();
      List<string> yval = new List<string>();
      Chart diagm = new Chart();
      // The chart id is a resource prefix plus the cabinets text with a resource substring
      // removed; the same id keys the alarm mark in Session that PostPaint reads.
      diagm.ID = ResourceStrings.LookupString(2117547333) + dr["Cabinets"].ToString().Trim().Replace(ResourceStrings.LookupString(2117563320), string.Empty);
      diagm.Width = 517;
      diagm.Height = 356;
      diagm.SuppressExceptions = true;
      // Clicks on a chart raise Diagram_Click, which redirects to the table page.
      diagm.Click += new ImageMapEventHandler(Diagram_Click);

      // Draws two text lines after the chart itself is painted. A Session mark under the chart id
      // selects the first caption at x 100, otherwise the ChartAreas tag, set to xstatus below,
      // selects the second caption at x 155. With a height of 356 and a measured text height of
      // 15, the upper line sits at y 306 and the lower at y 321.
      diagm.PostPaint += (op, oq) =>
      {
         if (oq.ChartElement is Chart)
         {
            Chart chd = (Chart)op;
            int xpos = 155; //Diese variable muss auf 100 gesetzt werden wenn diese Cabinets user getested wurde
            string capp = string.Empty;
            if (Session[chd.ID] != null)
            {
               capp = "Cabinets this test was done with";
               xpos = 100;
            }
            else
            {
               // The tag is assigned before rendering, and PostPaint runs at render time, so the
               // cast sees the bool stored further down.
               bool testtag = (bool)chd.ChartAreas[0].Tag;
               if (testtag == true)
               {
                  capp += "You already tested this Cabinets";
               }
            }
            string ipp = ResourceStrings.LookupString(2117582072);

            Graphics g = oq.ChartGraphics.Graphics;
            string fontname = "Microsoft Sans Serif";
            System.Drawing.Font dbackfnt = new System.Drawing.Font(fontname, 9, chd.Titles[0].Font.Style, chd.Titles[0].Font.Unit, chd.Titles[0].Font.GdiCharSet, chd.Titles[0].Font.GdiVerticalFont);
            System.Drawing.Font footnote = new System.Drawing.Font(fontname, 7, chd.Titles[0].Font.Style, chd.Titles[0].Font.Unit, chd.Titles[0].Font.GdiCharSet, chd.Titles[0].Font.GdiVerticalFont);
            Brush fontcolor = Brushes.Black;

            int uppertextheight = (int)(g.MeasureString(capp, dbackfnt).Height); //Höhe vom Schriftzug oben berechnen
            int bottomtextheight = (int)(g.MeasureString(ipp, dbackfnt).Height); //Höhe vom Schriftzug Unten berechnen

            int alarmPosition = (int)oq.Chart.Height.Value; //Position des Visuellen Alarms
            alarmPosition = alarmPosition - uppertextheight - 35;

            int ipposition = (int)oq.Chart.Height.Value; //Position des IP Texts
            ipposition = ipposition - bottomtextheight - 20;

            g.DrawString(capp, dbackfnt, fontcolor, (float)xpos, alarmPosition); //Schriftzug Oben
            g.DrawString(ipp, footnote, fontcolor, (float)xpos, ipposition); //Schriftzug Unten
         }
      };

      ChartPanel.Controls.Add(diagm);
      diagm.Palette = ChartColorPalette.SemiTransparent;
      diagm.ChartAreas.Add("diag");
      diagm.ChartAreas[0].Area3DStyle.Enable3D = true;
      //
   //.. die Chart -Serie wird hinzugefügt ..
      diagm.Series.Add("diag");

//
   //.. den Chart -Typ muss man natürlich erstmal festlegen ..
      diagm.Series["diag"].ChartType = SeriesChartType.Pie;

   //Schattenart der Diagramar
      diagm.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;

   //Hintergrundart
      diagm.BackGradientStyle = GradientStyle.DiagonalLeft;
      diagm.AntiAliasing = AntiAliasingStyles.All;

//.. Die Legende wird dem Diagramm hinzugefügt. Hier kann auch ein Name für die Legende vergeben werden.
      diagm.Legends.Add("diag");

//.. hier kann auch eine Überschrift für das Diagramm vergeben werden
      diagm.Titles.Add("diag");
      diagm.Titles[0].Font = new Font(diagm.Titles[0].Font.Name, 12, diagm.Titles[0].Font.Style, diagm.Titles[0].Font.Unit, diagm.Titles[0].Font.GdiCharSet, diagm.Titles[0].Font.GdiVerticalFont);
      diagm.Titles.Add("diag1");
      diagm.Titles.Add("diag2");

      diagm.Titles[2].Text = "From: " + rangeStart.ToShortDateString() + " until: " + rangeEnd.AddDays(-1).ToShortDateString();

      // Both branches give the same colours; only positioning differs. Charts alternate between a
      // resource-defined position at the current offset and absolute positioning at that offset,
      // after which the offset grows by 400.
      if (AlternateRow==true)
      {
         diagm.BackColor = ColorTranslator.FromHtml("#F3EDD7"); //Hintergrund
         diagm.Legends[0].BackColor = Color.Transparent; //Transparent // Hintergrund
         diagm.Legends[0].BorderDashStyle = ChartDashStyle.Solid; //Linien
         diagm.Legends[0].BorderWidth = 1; //Breite der Linien
         diagm.Legends[0].BorderColor = Color.Black; //Hintergrund und Farbe der Linie
         diagm.ChartAreas[0].BackColor = Color.Transparent; //Transparent // Chart Body

         diagm.Style.Add("POSITION", "absolute"); //Style der Chart
         diagm.Style.Add("LEFT", ChartLeftOffset.ToString() + "px");
         diagm.Style.Add("TOP", "6px");
         ChartLeftOffset = ChartLeftOffset + 400;
      }
      else
      {
         diagm.BackColor = ColorTranslator.FromHtml("#F3EDD7"); //Hintergrund
         diagm.Legends[0].BackColor = Color.Transparent; //Transparent // Hintergrund
         diagm.Legends[0].BorderDashStyle = ChartDashStyle.Solid; //Linien
         diagm.Legends[0].BorderWidth = 1; //Breite der Linien
         diagm.Legends[0].BorderColor = Color.Black; //Hintergrund und Farbe der Linie
         diagm.ChartAreas[0].BackColor = Color.Transparent; //Transparent // Chart Body

         diagm.Style.Add("POSITION", ResourceStrings.LookupString(2117546920));
         diagm.Style.Add("LEFT", ChartLeftOffset.ToString() + "px");
         diagm.Style.Add("TOP", "6px");
      }

//.. Hier enthält die erste Speltenspalte die Verfügbarkeit  in Prozent..
      listvalue.Add(double.Parse(dr["CalSumTime"].ToString()));
       //.. hier enthält die zweite Speltenspalte die NichtVerfügbarkeit  in Prozent..
      listvalue.Add(double.Parse(dr[ResourceStrings.LookupString(2117583692)].ToString()));

      // Chart keyword that labels each slice with its share of the pie as a percentage.
      diagm.Series["diag"].Label = "#PERCENT";

         yval.Add("Uptime");
         yval.Add("Downtime");

      diagm.Titles[0].Text = "Site : " + dr[ResourceStrings.LookupString(2117583024)].ToString();
      diagm.Titles[1].Text = dr[ResourceStrings.LookupString(2117583418)].ToString() + " Cabinets";

      diagm.Series["diag"].LabelForeColor = Color.White;

      //... Farben der Legendspalten ..
      LegendCellColumn lcctag = new LegendCellColumn();
      lcctag.ColumnType = LegendCellColumnType.SeriesSymbol;
      lcctag.HeaderBackColor = System.Drawing.Color.WhiteSmoke;
      diagm.Legends[0].CellColumns.Add(lcctag);
      //Headerbackcolor Verfügbarkeit

      LegendCellColumn lcctext = new LegendCellColumn();
      lcctext.ColumnType = LegendCellColumnType.Text;
      lcctext.Text = "Availability";
      lcctext.HeaderBackColor = System.Drawing.Color.WhiteSmoke;
      diagm.Legends[0].CellColumns.Add(lcctext);

      // Stored for the PostPaint handler, which chooses its caption from it.
      diagm.ChartAreas[0].Tag = xstatus;

      //.. Hier wird der #PERCENT Wert in den verschiedenen farben angezeigt (Grün / Rot)
      diagm.Series["diag"].Points.DataBindXY(yval, listvalue);
      foreach (DataPoint dpoint in diagm.Series["diag"].Points)
      {
         dpoint["Exploded"] = "false";
         // Label and PostBackValue belong to the whole series, so the last point processed wins.
         // At 100 percent uptime, Uptime sets a click value, then the zero Downtime point is
         // hidden, swaps the label for a resource text and clears the click value again unless
         // xstatus is true.
         if (dpoint.YValues[0] == 0)
         {
            dpoint.IsEmpty = true;
            diagm.Series["diag"].Label = ResourceStrings.LookupString(2117582917);
            if (xstatus==false)
            {
               diagm.Series["diag"].PostBackValue = string.Empty;
               diagm.ToolTip = string.Empty;
            }
            else
            {
               // #VALX and #INDEX expand per point to its X value and index, and the cabinets text
               // follows the comma, giving the click handler the slice and the cabinets.
               diagm.Series["diag"].PostBackValue = "#VALX [#INDEX]," + dr["Cabinets"].ToString().Trim();
               diagm.ToolTip = ResourceStrings.LookupString(2117582904);
            }
         }
         else
         {
            diagm.Series["diag"].PostBackValue = "#VALX [#INDEX]," + dr["Cabinets"].ToString().Trim();
            diagm.ToolTip = "Daten aus der Datenbank";
         }
         dpoint.Color = Color.Green;
         if (dpoint.AxisLabel.ToLower().Contains("not variable") == true)
         {
            dpoint["Exploded"] = ResourceStrings.LookupString(2117583282);
            dpoint.Color = Color.Red;
         }
      }

      diagm.Series["diag"].YValueType = ChartValueType.Double;
      diagm.Series["diag"]["PieDrawingStyle"] = "SoftEdge";

      // Looks for WAN detail rows; for each row the report query is filtered by cabinets, and any
      // match marks this chart in Session so that its PostPaint caption changes.
      SqlCommand sccnew = new SqlCommand("SELECT Status,Cabinet FROM slaDetailedData WHERE Type='WAN'");
      sccnew.Parameters.AddWithValue("@Site", dr["Cabinets"].ToString()); sccnew.Connection = Database.sqlconnect;
      if (sccnew.Connection.State != ConnectionState.Open)
      {
         sccnew.Connection.Open();
      }
      DataTable dtnew = new DataTable();
      using (SqlDataReader rdnew = sccnew.ExecuteReader())
      {
         dtnew.Load(rdnew);
      }
      DataTableReader scrdnew = dtnew.CreateDataReader();
      if (scrdnew.HasRows)
      {
         while (scrdnew.Read())
         {
            string agAddress = scrdnew["IP"].ToString().Trim();
            string agMeldtext = scrdnew[ResourceStrings.LookupString(2117586588)].ToString();
            string agCabinets = scrdnew["Cabinets"].ToString();
            string stringcut = ReportQueryGet(agAddress, agCabinets);
            string[] arrXVal = agCabinets.Split(new char[] { ',' });

            SqlCommand cmdtext = new SqlCommand(stringcut);
            SqlDataReader cmdreader = null;
            DataTable filteredRows = null;
            try
            {
               SqlDataAdapter da = new SqlDataAdapter(stringcut, Database.sqlconnect);
               DataSet daset = new DataSet();
               da.Fill(daset);
               DataView daview = daset.Tables[0].DefaultView;
               daview.RowFilter = ResourceStrings.LookupString(2117583116);
               string filterstr = string.Empty;
               bool firsttime = true;

               foreach (string value in arrXVal)
               {
                  if (value.Trim().Length >= 1)
                  {
                     if (firsttime)
                     {
                        filterstr = filterstr + string.Format(" AND Cabinet='{0}'", value.Trim());
                     }
                     else
                     {
                        filterstr = filterstr + string.Format(" OR Cabinet='{0}'", value.Trim());
                     }
                     firsttime = false;
                  }
               }

               if (!filterstr.EndsWith(")") & filterstr != string.Empty)
               {
                  filterstr = filterstr + ")";
               }
               if (filterstr != string.Empty)
               {
                  daview.RowFilter = daview.RowFilter + filterstr;
               }

               filteredRows = daview.ToTable();
               // Removing the key first keeps a mark from an earlier request from changing the
               // caption when this check finds nothing.
               Session.Remove(diagm.ID);
               if (filteredRows.Rows.Count > 0)
               {
                  cmdtext.Connection = Database.sqlconnect;
                  if (cmdtext.Connection.State != ConnectionState.Open)
                  {
                     cmdtext.Connection.Open();
                  }
                  cmdreader = cmdtext.ExecuteReader();
                  Session.Add(diagm.ID, ResourceStrings.LookupString(2117583282));
                  agMeldtext = agMeldtext.Trim();
                  string[] arrayalarm = agMeldtext.Split(new char[] { ',' });
                  // Stops at the first status that appears in the comma-separated alarm text list.
                  while (cmdreader.Read())
                  {
                     string alarmtexts = cmdreader["Status"].ToString();
                     if (arrayalarm.Contains(alarmtexts))
                     {
                        break;
                     }
                  }
                  cmdreader.Close();
                  break;
               }
               // Ends the row loop after the first row that passes through the try without an
               // exception.
               break;
            }
            catch
            {
               // An exception while querying or filtering stores "noalarm" under the chart id,
               // which PostPaint also treats as marked because the key is set.
               Session.Add(diagm.ID, "noalarm");
            }
         }
      }
      sccnew.Dispose();

      // Collects detail rows for this site in the range and keeps them in Session under
      // "exportables" plus the site, for use after a chart click.
      string txtqlstrcom = "SELECT Status,Cabinet,Type FROM slaDetailedData WHERE (ChangesToFrom >= @chgfromdate) AND (ChangesToFrom <= @chghtodate) AND CabinetDescription NOT IN (1000) AND (Site = @Site)";
      DataSet dsnew = new DataSet();
      SqlDataAdapter daexport = new SqlDataAdapter(txtqlstrcom, Database.sqlconnect);
      daexport.SelectCommand.Parameters.AddWithValue("@chgfromdate", rangeStart);
      daexport.SelectCommand.Parameters.AddWithValue("@chghtodate", rangeEnd);
      daexport.SelectCommand.Parameters.AddWithValue("@Site", dr["Site"].ToString());
      daexport.Fill(dsnew);
      daexport.Dispose();
      if (dsnew.Tables[0].Rows.Count > 0)
      {
         DataView daview = dsnew.Tables[0].DefaultView;
         Session.Add("exportables" + dr["Site"].ToString().Trim(), daview);
      }

      diagm.DataBind();
      detortq++;
      // Toggled per chart so neighbouring charts use the other positioning branch.
      AlternateRow = !AlternateRow;
      }
   }
}

/// <summary>
/// Keeps a chosen set of Session values and drops everything else, including the stored range and
/// export views. All values are read before Session.Clear, so a missing key throws before anything
/// is removed; wbadmin is re-added as "True", two entries move from one resource key to another,
/// and ChartClicked is kept as ChartRefences.
/// </summary>
private void GetSessionData()
{
   //
   //... Sendestarttime wird auf true eingesetzt ..
   Boolean sendtimes = true;
   string sessionsite = Session["sSite"].ToString();
   string alarmtype = Session["sAlarm"].ToString();
   string decdescription = Session["sDescription"].ToString();
   string trialc = Session["sTrinal"].ToString();
   string trialinfo = Session[ResourceStrings.LookupString(2117596845)].ToString();
   string chartinfo = Session[ResourceStrings.LookupString(2117582743)].ToString();
   DateTime dattime = DateTime.Parse(Session["sTravelingTime"].ToString());
   // char.Parse requires the stored text to be exactly one character.
   char startseperator = char.Parse(Session["sStartSeperator"].ToString());
   string ipaddpress = Session["sNetworkip"].ToString();
   string netdecription = Session["sNetworkDescription"].ToString();
   DataView dataviewsend = (DataView)Session["ChartClicked"];
   Session.Clear();
   //
   Session.Add("wbadmin", sendtimes.ToString());
   Session.Add("sSite", sessionsite);
   Session.Add("sAlarm", alarmtype);
   Session.Add("sDescription", decdescription);
   Session.Add("sTrinal", trialc);
   Session.Add(ResourceStrings.LookupString(2117597509), trialinfo);
   Session.Add(ResourceStrings.LookupString(2117582715), chartinfo);
   Session.Add("sTravelingTime", dattime);
   Session.Add("sStartSeperator", startseperator);
   Session.Add("sNetworkip", ipaddpress);
   Session.Add("sNetworkDescription", netdecription);
   Session.Add("ChartRefences", dataviewsend);
}

/// <summary>
/// Every browser is sent to the table page; the browser check leads to the same redirect.
/// </summary>
private void Diagram_Click(object sender, ImageMapEventArgs e)
{
   if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "INTERNETEXPLORER")
   {
      Response.Redirect("WebformExceptable.aspx");
      return;
   }
   Response.Redirect("WebformExceptable.aspx");
}

/// <summary>
/// The three ifs are exclusive by index; each shows one period list, hides the others and builds
/// the charts for that list's selection.
/// </summary>
protected void DropDownListSelector_SelectedIndexChanged(object sender, EventArgs e)
{
   if (DropDownListSelector.SelectedIndex == 0)
   {
      DropDownListMonth.Visible = true; DropDownListQuarter.Visible = false; DropDownListYear.Visible = false; DropDownListMonth_SelectedIndexChanged(sender, e);
   }
   if (DropDownListSelector.SelectedIndex == 1)
   {
      DropDownListMonth.Visible = false;
      DropDownListQuarter.Visible = true;
      DropDownListYear.Visible = false;
      DropDownListQuarter_SelectedIndexChanged(sender, e);
   }
   if (DropDownListSelector.SelectedIndex == 2)
   {
      DropDownListMonth.Visible = false;
      DropDownListQuarter.Visible = false;
      DropDownListYear.Visible = true;
      DropDownListYear_SelectedIndexChanged(sender, e);
   }
}

protected void DropDownListMonth_SelectedIndexChanged(object sender, EventArgs e)
{
   // The string month and year values ignore the 0# format, so month 3 and year 2024 give
   // "3.01.2024 00:00:00", read in en-US month-day-year order as 1 March 2024; a single month is
   // both start and end of the range.
   DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, DropDownListMonth.SelectedValue, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
   DateTime lastMonth = firstMonth;
   DetailDataFetch(firstMonth, lastMonth, sender);
}

/// <summary>
/// Each quarter index passes its first and last month, day 1, to DetailDataFetch, which widens the
/// end to the day after that month.
/// </summary>
protected void DropDownListQuarter_SelectedIndexChanged(object sender, EventArgs e)
{
   if (DropDownListQuarter.SelectedIndex == 0)
   {
      DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 1, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DateTime lastMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 3, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
   if (DropDownListQuarter.SelectedIndex == 1)
   {
      DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 4, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DateTime lastMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 6, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
   if (DropDownListQuarter.SelectedIndex == 2)
   {
      DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 7, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DateTime lastMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 9, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
   if (DropDownListQuarter.SelectedIndex == 3)
   {
      DateTime firstMonth = DateTime.Parse(String.Format(string.Format("{0:0#}.{1:0#}.{2:0#}", 1, 10, DropDownListSelectedYear.SelectedValue) + " 00:00:00"));
      DateTime lastMonth = DateTime.Parse(String.Format(string.Format("{0:0#}.{1:0#}.{2:0#}", 1, 12, DropDownListSelectedYear.SelectedValue) + " 00:00:00"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
}

/// <summary>
/// Index 0 passes January to June, index 1 July to December and index 2 January to December, each
/// parsed as en-US month-first text.
/// </summary>
protected void DropDownListYear_SelectedIndexChanged(object sender, EventArgs e)
{
   if (DropDownListYear.SelectedIndex == 0)
   {
      DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 1, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DateTime lastMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 6, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
   if (DropDownListYear.SelectedIndex == 1)
   {
      DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 7, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DateTime lastMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 12, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
   if (DropDownListYear.SelectedIndex == 2)
   {
      DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 1, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DateTime lastMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, 12, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
      DetailDataFetch(firstMonth, lastMonth, sender);
   }
}

protected void Chart1_Click(object sender, ImageMapEventArgs e)
{
   Response.Write(ResourceStrings.LookupString(2117582003));
}

private string ReportQueryGet(string escab, string esnet)
{
   string strssave = escab; string[] daves = strssave.Split(new char[] {','}); 
   string secquery = "SELECT Status,Cabinet FROM slaDetailedData WHERE Site=@Site AND ChangesToFrom=@ChangesToFrom AND Status=@Status "; string strfilter = string.Empty; bool firsttime = true; foreach (string value in daves)
      {
         if (firsttime)
         {
            strfilter += string.Format(" AND Cabinet='{0}'", SqlLiteralText(value.Trim()));
         }
         else
         {
            strfilter += string.Format(" OR Cabinet='{0}'", SqlLiteralText(value.Trim()));
         }
         firsttime = false;
      }
      if (!strfilter.EndsWith(")") & strfilter != string.Empty)
      {
         strfilter += ")";
      }
      secquery += strfilter;
      if (esnet.Trim().Length > 0 && !secquery.Contains("null"))
      {
         secquery = secquery.Insert(secquery.LastIndexOf(")"), ExtraCondition);
      }
   return secquery;
}

/// <summary>
/// Builds a text from comma entries: "castp" and "minimum_alarms" append fixed resource fragments,
/// and any other entry is split at its first lowercase x into a low and a high part, so every such
/// entry must contain an x. The second parameter is not read.
/// </summary>
private string ModifyCabinetsValue(string strvalue, ObsoleteAttribute eslick)
{
   string equery = ResourceStrings.LookupString(2117582328);
   string[] arrmodulename = strvalue.Split(new char[] {','});
      string lastnum = string.Empty;
   //
   for (int i = 0; i < arrmodulename.Length; i++)
   {
      string entry = arrmodulename[i];
      if (entry.ToLower() == "castp")
      {
         equery = equery + ResourceStrings.LookupString(2117596788);
      }
      else if (entry.ToLower() == "minimum_alarms")
      {
         equery = equery + ResourceStrings.LookupString(2117563072);
      }
      else
      {
         string vlo = entry.Substring(0, entry.IndexOf("x"));
         string vhi = entry.Substring(entry.IndexOf("x") + 1);
         string comparer = ResourceStrings.LookupString(2117534631);
         string joinPrefix = string.Empty;
         string groupClose = string.Empty;
         // A "|" in the low part adds " AND " in front, and a ")" in the high part adds " )"
         // after; entry "a|x7)" gives low "a" with the AND prefix and high "7" with the closing
         // group.
         if (vlo.Contains("|"))
         {
            joinPrefix = " AND ";
            vlo = vlo.Replace("|", string.Empty);
         }
         if (vhi.Contains(")"))
         {
            groupClose = " )";
            vhi = vhi.Replace(")", string.Empty);
         }
         if (vlo.ToLower() == ResourceStrings.LookupString(2117583024))
         {
            comparer = ResourceStrings.LookupString(2117582129);
            vhi = ResourceStrings.LookupString(2117536395) + vhi + ResourceStrings.LookupString(2117536395);
         }
         // lastnum holds the previous low part, so a repeated low part is joined with a different
         // resource fragment than a new one, and the text after a minimum_alarms fragment gets its
         // own joiner.
         if (lastnum != vlo)
         {
            equery = equery + ResourceStrings.LookupString(2117563320) + joinPrefix + vlo + comparer + ResourceStrings.LookupString(2117582092) + vhi + ResourceStrings.LookupString(2117535428) + groupClose;
         }
         else if (!equery.EndsWith(ResourceStrings.LookupString(2117563072)))
         {
            equery = equery + ResourceStrings.LookupString(2117596788) + joinPrefix + vlo + comparer + ResourceStrings.LookupString(2117535428) + vhi + ResourceStrings.LookupString(2117535428) + groupClose;
         }
         else
         {
            equery = equery + ResourceStrings.LookupString(2117563320) + joinPrefix + vlo + comparer + ResourceStrings.LookupString(2117535428) + vhi + ResourceStrings.LookupString(2117535428) + groupClose;
         }
         lastnum = vlo;
      }
   }
   equery = equery.Trim();
   return equery;
}

protected void ButtonBack_Click(object sender, EventArgs e)
{
   // Trims Session to the kept values before leaving, so the overview page starts without the
   // range or export data from this page.
   GetSessionData();
   Response.Redirect("Webformoverview.aspx");
}

protected void DropDownListSelectedYear_SelectedIndexChanged(object sender, EventArgs e)
{
// Rebuilds a single-month range from the month and year lists, as the month handler does, even
// when quarter or year mode is shown.
DateTime firstMonth = DateTime.Parse(string.Format("{1:0#}.{0:0#}.{2:0#}", 1, DropDownListMonth.SelectedValue, DropDownListSelectedYear.SelectedValue) + " 00:00:00", CultureInfo.GetCultureInfo("en-US"));
DateTime lastMonth = firstMonth;
DetailDataFetch(firstMonth, lastMonth, sender);
}
}}
