/*
 * Builds an ASP.NET page of availability charts from a SQL Server Diskspace database, with figures
 * computed from UsedMemPercent. Page_Load redirects sessions whose AdminWin value is NO and
 * rebuilds the shared connection string. On the first request it fills the year and system lists
 * and draws the current month. The selector, month, quarter and year handlers turn list choices
 * into a start date, an end date and a period name, and every path ends in CalculateAvailableLine.
 * That method draws one Chart per vDiskspace row for the chosen system, binds query results to it,
 * places it in ChartPanel and adds a forecast series. AlternateStyle and ZIndexBase carry layout
 * state from one chart to the next within a request.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Configuration.Install;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;

namespace Diskspace
{
    public class TWebformAvailability : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load replaces this value on every request. Being static, it is one value shared by
        /// all instances of the page in the application, and GetData and CalculateAvailableLine
        /// read it from here.
        /// </summary>
        internal static string ConnectionString = "Data Source=dbserver.example;Initial Catalog=Diskspace;Persist Security Info=True;User ID=<user>;Password=<password>";
        /// <summary>
        /// Flips after each chart. When false, the chart goes to left 505px. When true, it goes to
        /// left 65px and ZIndexBase then moves down a row. It starts false for each new page
        /// instance, so the first chart goes in the right-hand column.
        /// </summary>
        internal bool AlternateStyle = false;
        /// <summary>
        /// Used as the CSS top offset in pixels for the current row of charts, not as a z-index. It
        /// grows by 400 after each chart drawn with AlternateStyle true.
        /// </summary>
        internal int ZIndexBase = 0;

        /// <summary>
        /// ASP.NET assigns these protected fields from the markup controls with matching IDs before
        /// Page_Load runs.
        /// </summary>
        protected HtmlLink stylesheet;
        protected HtmlGenericControl BodyTag;
        protected HtmlForm formDiskspaceChart;
        protected HitWaitControl.HitWaitBox HitWaitBox;
        protected DropDownList DropDownListSystems;
        protected DropDownList DropDownListSelector;
        protected DropDownList DropDownListSelectedYear;
        protected DropDownList DropDownListMonth;
        protected DropDownList DropDownListQuarter;
        protected DropDownList DropDownListYear;
        protected Button ButtonBack;
        protected Label LabelTotalGrowth;
        protected Panel ChartPanel;


        protected void Page_Load(object sender, EventArgs e)
        {
            // The check ignores case, so no and No also redirect. If the session has no AdminWin
            // entry, the indexer returns null and ToString throws.
            if (Session["AdminWin"].ToString().ToUpper(CultureInfo.InvariantCulture) == "NO")
            {
                // Redirect with one argument ends the response, so the rest of Page_Load does not
                // run for these sessions.
                Response.Redirect("Handler.aspx");
            }
            // Add Attribute OnLoad To The HTML Body Tag
            BodyTag.Attributes.Add("OnLoad", "init()");

            // Build The Database Connection String
            AppSettingsReader configurationAppSettings = new AppSettingsReader();           
            String DatabaseApplicationSettings = Application["DatabaseApplicationSettings"].ToString();
            string baseConnectionString = (string)configurationAppSettings.GetValue("ConnectionStrings", typeof(string));
            // The final string is three pieces joined in this order: the appSettings entry named
            // ConnectionStrings, a resource string, and the application-level
            // DatabaseApplicationSettings value.
            ConnectionString = baseConnectionString + ResourceStrings.LookupString(2117547917) + DatabaseApplicationSettings;

            // The lists are filled and the first chart is drawn only on the first request. On
            // postbacks, drawing is left to the change handlers.
            if (!Page.IsPostBack)
            {
                // Load Available Years Into The Year DropDownList
                DropDownListSelectedYear.Items.Clear();
                // The earliest logged date in the whole table sets the first year offered.
                SqlCommand cmd_FirstAvailableDate = new SqlCommand("select min(LogDate) FROM [System_Diskspace].[dbo].[Diskspace]");
                SqlConnection myFirstAvailableDateConnection = new SqlConnection();
                myFirstAvailableDateConnection.ConnectionString = ConnectionString;

                cmd_FirstAvailableDate.Connection = myFirstAvailableDateConnection;
                cmd_FirstAvailableDate.Connection.Open();
                // CloseConnection makes closing the reader also close the connection.
                SqlDataReader drFirstAvailableDate = cmd_FirstAvailableDate.ExecuteReader(CommandBehavior.CloseConnection);
                drFirstAvailableDate.Read();

                // These defaults apply when the minimum cannot be parsed, for example when the
                // table is empty and the result is NULL. The list then holds only the current
                // year.
                DateTime FirstAvailableDate = System.DateTime.Now;
                int FirstYear = FirstAvailableDate.Year;
                int LastYear = DateTime.Now.Year;

                try
                {
                    FirstAvailableDate = DateTime.Parse(drFirstAvailableDate[0].ToString());
                    FirstYear = FirstAvailableDate.Year;
                    LastYear = DateTime.Now.Year;
                }
                catch
                {

                }
                drFirstAvailableDate.Close();
                drFirstAvailableDate.Dispose();
                myFirstAvailableDateConnection.Close();

                cmd_FirstAvailableDate.Dispose();                

                // j ends as the index of the last year added, which is the current year. For
                // example, if the earliest log is two years back, three years are added, j reaches
                // 2 and the current year is selected.
                int j = -1;
                for (int i = FirstYear; i <= LastYear; i++)
                {
                    DropDownListSelectedYear.Items.Add(i.ToString());
                    j++;
                }

                DropDownListSelectedYear.Items[j].Selected = true;



                // Each distinct System value becomes one list entry. Its text is also the value
                // passed to CalculateAvailableLine.
                string sql = "SELECT DISTINCT System FROM Diskspace";

                DataSet dsSystemAvailable = GetData(sql);
                DropDownListSystems.Items.Clear();
                foreach (DataRow mySystemRow in dsSystemAvailable.Tables[0].Rows)
                {

                    DropDownListSystems.Items.Add(mySystemRow["System"].ToString());
                }

                // The month list must hold twelve items starting with January, so that the current
                // month number minus one is its index.
                DropDownListMonth.SelectedIndex = DateTime.Now.Month - 1;


                // Draws the initial chart for the current month and year. With no explicit choice
                // made, SelectedValue gives the first system in the list.
                DropDownListMonth_SelectedIndexChanged(sender, e);

            }
        }



        private DataSet GetData(String command)
        {
            DataSet ds = new DataSet();
            // The adapter opens and closes its own connection around Fill, and the results land in
            // Tables[0].
            SqlDataAdapter oda = new SqlDataAdapter(command, ConnectionString);
            oda.Fill(ds);
            return ds;
        }

        /// <summary>
        /// The value is added under the name "@System". The SQL text passed in decides whether
        /// anything refers to that name.
        /// </summary>
        private DataSet GetData(String command, string System)
        {
            DataSet ds = new DataSet();
            SqlDataAdapter oda = new SqlDataAdapter(command, ConnectionString);
            oda.SelectCommand.Parameters.AddWithValue("@System", System);
            oda.Fill(ds);
            return ds;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws one chart per vDiskspace row whose HardwareID equals System, then shows the summed
        /// change in LabelTotalGrowth. startDate and endDate only need to fall in the first and
        /// last months, because the range is widened to whole months. chartType picks the X axis
        /// interval and the forecast sample count.
        /// </summary>
        private void CalculateAvailableLine(DateTime startDate, DateTime endDate, string chartType, string System)
        {
            DateTime startingDate = startDate;
            DateTime startingAvailableDate = GetFirstDayOfMonth(startingDate);
            DateTime endingDate = GetLastDayofMonth(endDate);
            // This moves the end to day 1 of the following month, keeping the time of day. For a
            // quarter from month 4 to month 6, start becomes day 1 of month 4 and end becomes day
            // 1 of month 7, both at the 12:00 the handlers supply.
            endingDate = endingDate.AddDays(1);
               
            // Each returned row yields one chart. That row's System column, not the System
            // argument, becomes the HardwareID of the per-chart query.
            string sql = "Select LogDate, System from vDiskspace Where HardwareID = @System";
            DataSet dsSystemAvailable = GetData(sql, System);
            int rowcount = dsSystemAvailable.Tables[0].Rows.Count;
            int seriesIndex = 0;
            decimal totalDiff = 0;

           

            foreach (DataRow myChartTypeRow in dsSystemAvailable.Tables[0].Rows)
            {
                // Groups readings with UsedMemPercent strictly between 0 and 1 by LogDate, newest
                // first, and sums 1 - UsedMemPercent per date. Needed/w is the same comma-joined
                // text on every row: the two most recent weekly averages inside the date range,
                // rounded to two decimals. STUFF removes the leading comma. Only this subquery
                // uses the date parameters; the outer rows cover all dates.
                string sqlAvailabilty = "select [LogDate],[Available/w]=(SUM(1-UsedMemPercent)),[Needed/w]=(stuff((select top 2 ',' + convert(varchar(MAX), convert(decimal(10,2), avg(1-UsedMemPercent)) ) from Diskspace  where (UsedMemPercent<1 and UsedMemPercent>0) and   HardwareID=@HardwareID and convert(char(8), LogDate, 112) >= @StartDate and  convert(char(8), LogDate, 112) <= @EndDate group by DATEPART(week,LogDate) order by DATEPART(week,LogDate) DESC FOR XML PATH('')),1,1,''))from Diskspace where (UsedMemPercent<1 and UsedMemPercent>0) and HardwareID=@HardwareID group by [LogDate]   ORDER BY LogDate DESC";
                DataSet dsChartData = new DataSet();
                // A new adapter is made per chart. Its date parameters are the whole-month bounds
                // computed above and are the same for every chart.
                SqlDataAdapter DataAdapterAvailabilityCalc = new SqlDataAdapter(sqlAvailabilty, ConnectionString);                
                DataAdapterAvailabilityCalc.SelectCommand.Parameters.AddWithValue("@System", System);
                DataAdapterAvailabilityCalc.SelectCommand.Parameters.AddWithValue("@StartDate", startingAvailableDate);
                DataAdapterAvailabilityCalc.SelectCommand.Parameters.AddWithValue("@EndDate", endingDate);
                DataAdapterAvailabilityCalc.SelectCommand.Parameters.AddWithValue("@HardwareID", myChartTypeRow["System"].ToString());
                DataAdapterAvailabilityCalc.Fill(dsChartData);

                // create chart
                Chart myChart = new Chart();
                // The ID joins the argument and the row's System value, so charts drawn in one
                // call get distinct IDs as long as the rows differ.
                myChart.ID = "Chart" + System + myChartTypeRow["System"].ToString();
                myChart.Width = 517;
                myChart.Height = 356;
                myChart.SuppressExceptions = true;
                myChart.Palette = ChartColorPalette.SemiTransparent;
                myChart.ChartAreas.Add("First");
                myChart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
                myChart.BackGradientStyle = GradientStyle.DiagonalLeft;
                myChart.AntiAliasing = AntiAliasingStyles.All;
                myChart.Titles.Add(System + " for " + myChartTypeRow["System"].ToString());
                myChart.Titles[0].Text = System + " for " + myChartTypeRow["System"].ToString();
                // Keeps every property of the default title font except the size, which is set to
                // 12.
                myChart.Titles[0].Font = new Font(myChart.Titles[0].Font.Name, 12, myChart.Titles[0].Font.Style, myChart.Titles[0].Font.Unit, myChart.Titles[0].Font.GdiCharSet, myChart.Titles[0].Font.GdiVerticalFont);


                // Titles 1 and 2 are added only when rows came back; with no rows the chart has
                // just the main title.
                if (dsChartData.Tables[0].Rows.Count > 0)
                {
                    // The query sorts by LogDate descending, so this last row holds the oldest
                    // date in the result.
                    DataRow recentAvail = dsChartData.Tables[0].Rows[dsChartData.Tables[0].Rows.Count - 1]; // ".Rows[]" gets the last record
                    myChart.Titles.Add(recentAvail["LogDate"].ToString());
                    myChart.Titles[1].Text = recentAvail["LogDate"].ToString() + " for " + myChartTypeRow["System"].ToString();
                    myChart.Titles[1].Font = new Font(myChart.Titles[0].Font.Name, 9, myChart.Titles[0].Font.Style, myChart.Titles[0].Font.Unit, myChart.Titles[0].Font.GdiCharSet, myChart.Titles[0].Font.GdiVerticalFont);

                    myChart.Titles.Add(recentAvail["Needed/w"].ToString()); 
                    // The title was added with the Needed/w text, which is replaced here. The
                    // column shown is chosen by a resource string.
                    myChart.Titles[2].Text = "                   Available memory <10% using " + recentAvail[ResourceStrings.LookupString(2117547292)].ToString();
                    myChart.Titles[2].Font = new Font(myChart.Titles[0].Font.Name, 9, myChart.Titles[0].Font.Style, myChart.Titles[0].Font.Unit, myChart.Titles[0].Font.GdiCharSet, myChart.Titles[0].Font.GdiVerticalFont);
                }

                // forecastingMonths stays 0, and the axis keeps its default interval, when
                // chartType matches none of the three strings exactly. Callers pass the spelling
                // Quaterly.
                int forecastingMonths = 0;

                if (chartType == "Monthly")
                {
                    myChart.ChartAreas[0].AxisX.Interval = 1;
                    myChart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Weeks;
                    forecastingMonths = 4;
                }

                if (chartType == "Quaterly")
                {
                    myChart.ChartAreas[0].AxisX.Interval = 1;
                    myChart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Weeks;
                    forecastingMonths = 8;
                }

                if (chartType == "Yearly")
                {
                    myChart.ChartAreas[0].AxisX.Interval = 1;
                    myChart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Months;
                    forecastingMonths = 12;
                }

                ChartPanel.Controls.Add(myChart);

                myChart.Series.Add("AvailableSeries");
                myChart.Series.Add("Needed");
                // Series 0 and 1 are bound to query columns below. Series 2 gets no binding and
                // receives the forecast.
                myChart.Series.Add("ForecastingSeries");

                myChart.Series[0].ChartType = SeriesChartType.Spline;
                myChart.Series[1].ChartType = SeriesChartType.Spline;
                myChart.Series[2].ChartType = SeriesChartType.Spline;

                // FORECASTING DIFFERENCE
                decimal availableChange = 0;
                double lastNeeded = 0;

                if (dsChartData.Tables[0].Rows.Count > 0)
                {
                    // The change is the first row's value minus the last row's value. For example,
                    // 55 in row 0 and 40 in the last row give 15. With no rows, availableChange stays 0
                    // and the axis title shows 0.
                    decimal oldDate = decimal.Parse(dsChartData.Tables[0].Rows[0]["Available/w"].ToString());
                    decimal newestDate = decimal.Parse(dsChartData.Tables[0].Rows[dsChartData.Tables[0].Rows.Count - 1]["Available/w"].ToString());
                    // lastNeeded is later used to raise the Y axis maximum.
                    lastNeeded = double.Parse(dsChartData.Tables[0].Rows[dsChartData.Tables[0].Rows.Count - 1]["Needed/w"].ToString().Split(',')[0]);
                    availableChange = oldDate - newestDate;
                    // totalDiff adds up the changes over all charts in this call. For example,
                    // changes of 15 and -5 give 10.
                    totalDiff = totalDiff + availableChange;
                }

                myChart.ChartAreas[0].AxisX.Title = string.Format("Total availablility changes: {0}", availableChange) + Environment.NewLine + "Available memory ";
                myChart.ChartAreas[0].AxisX.TitleFont = new Font("Microsoft Sans Serif", 11, myChart.Titles[0].Font.Style, myChart.Titles[0].Font.Unit, myChart.Titles[0].Font.GdiCharSet, myChart.Titles[0].Font.GdiVerticalFont);
                myChart.ChartAreas[0].AxisY.Title = "Available Disk Space (Gb)";

                myChart.ChartAreas[0].AxisY.TitleFont = new Font("Microsoft Sans Serif", 12, myChart.Titles[0].Font.Style, myChart.Titles[0].Font.Unit, myChart.Titles[0].Font.GdiCharSet, myChart.Titles[0].Font.GdiVerticalFont);
                // The legend must exist before this point, because both style branches below set
                // Legends[0].
                myChart.Legends.Add("Legends");
                // These column names must match the aliases in the SQL text exactly, including the
                // slash in Available/w and Needed/w.
                myChart.Series[0].XValueMember = "LogDate";
                myChart.Series[0].XValueType = ChartValueType.DateTime;
                myChart.Series[0].YValueMembers = "Available/w";
                myChart.Series[0].BorderWidth = 7;
                myChart.Series[1].XValueMember = "LogDate";
                myChart.Series[1].XValueType = ChartValueType.Date;
                myChart.Series[1].YValueMembers = "Needed/w";
                myChart.Series[1].BorderWidth = 5;
                myChart.Series[1].BorderDashStyle = ChartDashStyle.Dot;
                myChart.Series[2].BorderWidth = 3;
                myChart.Series[2].BorderDashStyle = ChartDashStyle.Dash;

                // DataBind further down reads the points from the first table of this set.
                myChart.DataSource = dsChartData;

                // Both branches set the same colours and differ only in horizontal position and in
                // whether ZIndexBase advances. In drawing order, the first chart goes right at top
                // 0, the second left at top 0, the third right at top 400, and so on.
                if (AlternateStyle)
                {
                    myChart.BackColor = ColorTranslator.FromHtml("#F5F5F5");
                    myChart.Legends[0].BackColor = Color.Transparent;
                    myChart.Legends[0].BorderDashStyle = ChartDashStyle.Solid;
                    myChart.Legends[0].BorderWidth = 1;
                    myChart.Legends[0].BorderColor = Color.Black;
                    myChart.ChartAreas[0].BackColor = Color.WhiteSmoke;

                    myChart.Style.Add("left", "65px");
                    myChart.Style.Add("top", ZIndexBase.ToString() + "px");
                    myChart.Style.Add("z-index", "0");

                    ZIndexBase = ZIndexBase + 400;

                }
                else
                {
                    myChart.BackColor = ColorTranslator.FromHtml("#F5F5F5");
                    myChart.Legends[0].BackColor = Color.Transparent;
                    myChart.Legends[0].BorderDashStyle = ChartDashStyle.Solid;
                    myChart.Legends[0].BorderWidth = 1;
                    myChart.Legends[0].BorderColor = Color.Black;
                    myChart.ChartAreas[0].BackColor = Color.WhiteSmoke;

                    myChart.Style.Add("left", "505px");
                    myChart.Style.Add("top", ZIndexBase.ToString() + "px");
                    myChart.Style.Add("z-index", "0");
                }
                // The point loop and the forecast below read Series[0].Points, which this call
                // fills.
                myChart.DataBind();
                // Set Maximum Y Value
                if (lastNeeded > 500)
                {
                    // The maximum is set to 120% of lastNeeded. For example, 600 gives 600 + 120 =
                    // 720. At 500 or below, the axis scales itself.
                    double maximumYValue = lastNeeded / 5;
                    myChart.ChartAreas[0].AxisY.Maximum = lastNeeded + maximumYValue;
                }
                myChart.Series[1].ToolTip = "DiskSpace Needed: #AXISGB";
                myChart.Series[0].ToolTip = "Available Disk Space: #AXISGB";
                // #VALX:D formats the point's X value as a short date.
                myChart.Series[0].ToolTip += Environment.NewLine + "Available Date: #VALX:D";

                // Forecasting
                if (dsChartData.Tables[0].Rows.Count > 2)
                {
                    DataPointCollection SeriesPointsCollection = myChart.Series[0].Points;
                    double[] ckpoint = null;
                    int pointIndex = 0;
                    foreach (DataPoint i in SeriesPointsCollection)
                    {
                        ckpoint = i.YValues;
                        // Any value of zero or below sets the first Y value to 0.1. Only
                        // Available/w is bound, so each point has a single Y value and that is the
                        // value just tested.
                        for (int j = 0; j < ckpoint.Length; j++)
                        {
                            double n = ckpoint[j];
                            if (n <= 0)
                            {
                                n = double.Parse("0.1");
                                ckpoint[0] = n;
                            }
                        }
                        // The edited array is assigned back to the point at index pointIndex. pointIndex follows
                        // the position in the collection during the foreach.
                        myChart.Series[0].Points[pointIndex].YValues = ckpoint;
                        pointIndex = pointIndex + 1;
                    }
                    try
                    {
                        // Series 0 is the input and series 2 the output. If the call throws with
                        // the period's sample count, it is repeated once with 3 samples; a second
                        // failure is not caught.
                        myChart.DataManipulator.FinancialFormula(FinancialFormula.Forecasting, "Samples=" + forecastingMonths.ToString() + ",PercentAccuracy=95", myChart.Series[0], myChart.Series[2]);
                    }
                    catch
                    {
                        forecastingMonths = 3;
                        myChart.DataManipulator.FinancialFormula(FinancialFormula.Forecasting, "Samples=" + forecastingMonths.ToString() + ",PercentAccuracy=95", myChart.Series[0], myChart.Series[2]);
                    }
                }
                seriesIndex++;
                AlternateStyle = !AlternateStyle;
            }
            // Shows the sum of the per-chart changes from this call. With no rows from vDiskspace,
            // it shows 0.
            LabelTotalGrowth.Text = string.Format("Total memory increase: {0}kb", totalDiff);
        }

        private void CustomizeChart(object sender, ChartPaintEventArgs e)
        {
            // Acts only when the element being painted is the whole chart. It draws maxx in
            // 8-point text at x 155, with its top placed 25 pixels plus the text height above the
            // chart's bottom edge. With the 356-pixel height set in CalculateAvailableLine and
            // text 13 pixels high, y is 318.
            if (e.ChartElement is Chart)
            {
                Chart chart = (Chart)sender;
                int x = 155;
                string maxx = string.Empty;
                maxx += "";
                Graphics g = e.ChartGraphics.Graphics;
                Font fontx = new Font(
                    chart.Titles[0].Font.Name,
                    8,
                    chart.Titles[0].Font.Style,
                    chart.Titles[0].Font.Unit,
                    chart.Titles[0].Font.GdiCharSet,
                    chart.Titles[0].Font.GdiVerticalFont);
                Brush brushColor = Brushes.Black;
                SizeF textLength = g.MeasureString(maxx, fontx);
                int width = (int)textLength.Width;
                int height = (int)g.MeasureString(maxx, fontx).Height;
                int y = (int)e.Chart.Height.Value;
                y = y - height - 25;
                g.DrawString(maxx, fontx, brushColor, x, y);
            }
        }

        // Handle the PostBack and client-side
        private void ImageMap_Click(object sender, ImageMapEventArgs e)
        {
            int SelectedImageMapAreaValue = -1;

            // A browser name of IE selects one resource script, and every other browser gets the
            // other. Both register under the same type and key, and ASP.NET keeps only the first
            // script registered with a given type and key in a request.
            if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Javascript", ResourceStrings.LookupString(2117546230));
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Javascript", ResourceStrings.LookupString(2117546059));
            }
        }

        /// <summary>
        /// Adds a month, then steps back by the new date's day number, landing on the last day of
        /// the input's month with the time kept. For day 31 of month 1, AddMonths clamps to day 28
        /// of month 2 in a common year, and subtracting 28 days gives day 31 of month 1 again.
        /// </summary>
        private DateTime GetLastDayofMonth(DateTime date)
        {
            DateTime dateValue = date;

            // Set The Value Of dateValue To Nextmonth,current month + 1 month
            dateValue = dateValue.AddMonths(1);

            // Set The Value Of dateValue To The Last Day Of The Current date Of dateValue Month
            dateValue = dateValue.AddDays(-dateValue.Day);
            return dateValue;
        }

        /// <summary>
        /// Steps back Day - 1 days, so day 17 becomes day 1 of the same month. The time of day is
        /// kept.
        /// </summary>
        private DateTime GetFirstDayOfMonth(DateTime date)
        {
            DateTime dateValue = date;

            // Set The Value Of dateValue To The First Day Of The Current date Month
            dateValue = dateValue.AddDays(-(dateValue.Day - 1));
            return dateValue;
        }

        protected void DropDownListSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0, 1 or 2 shows only the matching list and redraws through that list's
            // handler. Any other index changes nothing.
            if (DropDownListSelector.SelectedIndex == 0)
            {

                DropDownListMonth.Visible = true;
                DropDownListQuarter.Visible = false;
                DropDownListYear.Visible = false;

                DropDownListMonth_SelectedIndexChanged(sender, e);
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
            // The text is month/day/year parsed with en-US rules, so the month list's
            // SelectedValue must be a month number and the year list's must be a year. Start and
            // end are the same date, giving a one-month range after CalculateAvailableLine widens
            // it.
            DateTime monthDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", DropDownListMonth.SelectedValue, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
            CalculateAvailableLine(monthDate, monthDate, "Monthly", DropDownListSystems.SelectedValue);
        }

        protected void DropDownListQuarter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 3 map to months 1–3, 4–6, 7–9 and 10–12. Only the first and last month
            // of each quarter are passed; CalculateAvailableLine extends the end to day 1 of the
            // next month.
            if (DropDownListQuarter.SelectedIndex == 0)
            {
                DateTime quarterStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 1, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime quarterEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 3, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(quarterStartDate, quarterEndDate, "Quaterly", DropDownListSystems.SelectedValue);
            }
            if (DropDownListQuarter.SelectedIndex == 1)
            {
                DateTime quarterStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 4, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime quarterEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 6, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(quarterStartDate, quarterEndDate, "Quaterly", DropDownListSystems.SelectedValue);
            }
            if (DropDownListQuarter.SelectedIndex == 2)
            {
                DateTime quarterStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 7, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime quarterEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 9, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(quarterStartDate, quarterEndDate, "Quaterly", DropDownListSystems.SelectedValue);
            }
            if (DropDownListQuarter.SelectedIndex == 3)
            {
                DateTime quarterStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 10, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime quarterEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 12, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(quarterStartDate, quarterEndDate, "Quaterly", DropDownListSystems.SelectedValue);
            }

        }

        protected void DropDownListYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 covers months 1–6, index 1 months 7–12 and index 2 the full year. All three
            // use the Yearly settings: a monthly axis interval and 12 forecast samples.
            if (DropDownListYear.SelectedIndex == 0)
            {
                DateTime halfYearStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 1, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime halfYearEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 6, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(halfYearStartDate, halfYearEndDate, "Yearly", DropDownListSystems.SelectedValue);
            }

            if (DropDownListYear.SelectedIndex == 1)
            {
                DateTime halfYearStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 7, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime halfYearEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 12, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(halfYearStartDate, halfYearEndDate, "Yearly", DropDownListSystems.SelectedValue);
            }

            if (DropDownListYear.SelectedIndex == 2)
            {
                DateTime halfYearStartDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 1, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));
                DateTime halfYearEndDate = DateTime.Parse(string.Format("{0}/01/{1} 12:00:00", 12, DropDownListSelectedYear.SelectedValue), CultureInfo.GetCultureInfo("en-US"));

                CalculateAvailableLine(halfYearStartDate, halfYearEndDate, "Yearly", DropDownListSystems.SelectedValue);
            }

        }

        protected void ButtonBack_Click(object sender, EventArgs e)
        {
            // This is the same target as the redirect in Page_Load for sessions whose AdminWin is
            // NO.
            Response.Redirect("Handler.aspx");
        }
    }
}
