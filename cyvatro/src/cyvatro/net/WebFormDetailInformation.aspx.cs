/*
 * Shows inventory details and live load figures for the one server named in Session["Server"],
 * reading credentials and flags from session and application state. On the first request Page_Load
 * fills the text boxes from database rows and pings a remote-console host to enable or disable the
 * BMC button. ButtonCollectWMIINfo_Click fills the hardware role and processor counts.
 * ButtonRefresh_Click, which Timer_Tick also calls, runs GetInformation. GetInformation takes one
 * of three paths: a host-info reader for VMware systems, Windows performance counters plus
 * System.Management WMI when a WS-Management identify attempt fails, or WS-Management enumeration
 * when it succeeds. Session["AutoRefresh"] serves as a busy flag between refreshes, and
 * CheckTerminate ends the response once the browser has disconnected.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Management;
using System.Diagnostics;
using System.Text;
using System.Net.NetworkInformation;
using System.Globalization;
using System.Collections.Generic;
using System.Threading;

using HitWaitControl;

namespace cyvatro.net
{
    /// <summary>
    /// Code-behind page whose fields are bound to the server controls of the same name in the .aspx
    /// markup; the methods below read and write those controls directly rather than passing values
    /// around.
    /// </summary>
    public class TWebFormDetailInformation : System.Web.UI.Page
    {
        /// <summary>
        /// The usage tables are expected to already have a first row with two cells, since the code
        /// indexes Rows[0].Cells[0] and Cells[1] without checking.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm formSystemdetails;
        protected System.Web.UI.ScriptManager ScriptManager;
        protected System.Web.UI.UpdatePanel HitUpdatePanel;
        protected System.Web.UI.WebControls.Panel Panel;
        protected System.Web.UI.WebControls.Label LabelSystem;
        protected System.Web.UI.WebControls.Label LabelDescription;
        protected System.Web.UI.WebControls.Label LabelOS;
        protected System.Web.UI.WebControls.Label LabelSP;
        protected System.Web.UI.WebControls.TextBox TextBoxSystem;
        protected System.Web.UI.WebControls.Label LabelHWtype;
        protected System.Web.UI.WebControls.TextBox TextBoxHWType;
        protected System.Web.UI.WebControls.TextBox TextBoxNrOfLogicalProcessors;
        protected System.Web.UI.WebControls.TextBox TextBoxNrOfPhysicalProcessors;
        protected System.Web.UI.WebControls.TextBox TextBoxDescription;
        protected System.Web.UI.WebControls.Label LabelSerialNumber;
        protected System.Web.UI.WebControls.TextBox TextBoxSerialNumber;
        protected System.Web.UI.WebControls.Label LabelMemory;
        protected System.Web.UI.WebControls.Label LabelNrProcesses;
        protected System.Web.UI.WebControls.TextBox TextBoxOS;
        protected System.Web.UI.WebControls.TextBox TextBoxSP;
        protected System.Web.UI.WebControls.Label LabelNetworkUtil;
        protected System.Web.UI.WebControls.TextBox TextBoxCPUQLength;
        protected System.Web.UI.WebControls.TextBox TextBoxNetworkSpeed;
        protected System.Web.UI.WebControls.Label LabelError;
        protected System.Web.UI.WebControls.Image ImageError;
        protected System.Web.UI.WebControls.Label LabelVTpDomain;
        /// <summary>
        /// Each usage table is drawn as a bar: cell 0 gets a width equal to the percentage, and the
        /// percentage text goes into cell 0 when the value is above 50 and into cell 1 otherwise,
        /// so the label sits in whichever part is wider.
        /// </summary>
        protected System.Web.UI.WebControls.Table TableMemoryUsage;
        protected System.Web.UI.WebControls.Table TableCPUUsage;
        protected System.Web.UI.WebControls.Table TableNetworkUsage;
        protected System.Web.UI.WebControls.TextBox TextBoxTotalMemory;
        protected System.Web.UI.WebControls.CheckBox CheckBoxAutoRefresh;
        protected System.Web.UI.WebControls.Label LabelAvgDiskQLength;
        protected System.Web.UI.WebControls.Panel PanelDiskQLength;
        protected System.Web.UI.WebControls.Table TableDiskQLength;
        protected System.Web.UI.WebControls.Label LabelDiskSpace;
        protected System.Web.UI.WebControls.Panel PanelDiskSpace;
        protected System.Web.UI.WebControls.Table TableDiskSpace;
        protected System.Web.UI.WebControls.TextBox TextBoxNWVLAN;
        protected System.Web.UI.WebControls.Label LabelUpTime;
        protected System.Web.UI.WebControls.TextBox TextBoxSystemStarted;
        protected System.Web.UI.WebControls.Label LabelDevicename;
        protected System.Web.UI.WebControls.TextBox TextBoxNWDevice;
        protected System.Web.UI.WebControls.Label LabelVLan;
        protected System.Web.UI.WebControls.TextBox TextBoxNWvtpDomain;
        protected System.Web.UI.WebControls.TextBox TextBoxNWPort;
        protected System.Web.UI.WebControls.Label LabelPort1;
        /// <summary>
        /// Drives periodic refreshes through Timer_Tick; it is switched on and off by
        /// CheckBoxAutoRefresh, StopTimer, CheckTerminate and ButtonClose_Click.
        /// </summary>
        protected System.Web.UI.Timer Timer;
        protected System.Web.UI.WebControls.Label LabelTitle;
        protected System.Web.UI.WebControls.Button ButtonManageComputer;
        protected System.Web.UI.WebControls.Button ButtonClose;
        protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected System.Web.UI.WebControls.Button ButtonRefresh;
        protected System.Web.UI.WebControls.Button ButtonCollectWMIINfo;
        protected System.Web.UI.WebControls.Button ButtonRDP;
        protected System.Web.UI.WebControls.Button ButtonBMC;
        protected System.Web.UI.WebControls.Button ButtonHistory;
        protected HitWaitControl.HitWaitBox HitWaitBox1;
        protected System.Web.UI.WebControls.Panel PanelMemoryUsage;
        protected System.Web.UI.WebControls.Panel PanelCPUUsage;
        protected System.Web.UI.WebControls.Panel PanelNetworkUsage;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Panel Panel4;

        /// <summary>
        /// Counters created only in GetInformation's performance-counter path: pCounter reads total
        /// processor time, pCounterCq the processor queue length, pCounterR one network interface
        /// at a time, pCounterD and pCounterI the disk figures. All five are closed together at the
        /// end of that path.
        /// </summary>
        private PerformanceCounter pCounter;
        private PerformanceCounter pCounterI;
        private PerformanceCounter pCounterR;
        private PerformanceCounter pCounterCq;
        private PerformanceCounter pCounterD;
        /// <summary>
        /// Wires Page_Load to the Load event; OnInit calls it only outside design mode, so this is
        /// the sole place the handler gets attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Sends one ICMP echo to Target and reports true only when the reply status is Success. A
        /// timeout, an unreachable host or any exception from Send (for example a name that does
        /// not resolve) all yield false, so callers can branch on the result without handling
        /// errors.
        /// </summary>
        private bool CheckPing(string Target)
        {
            // Timeout in milliseconds; a host that answers more slowly than 200 ms is treated as
            // unreachable.
            int Timeout = 200;
            bool Result = false;
            System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();
            try
            {
                System.Net.NetworkInformation.PingReply Reply = null;
                Reply = myPing.Send(Target, Timeout);
                if (Reply.Status == IPStatus.Success)
                {
                    Result = true;
                }
            }
            catch
            {
                Result = false;
            }
            return Result;
        }
        private void ImpersonateWMISearch(ManagementObjectSearcher WMISearch, string server)
        {
            if (unit_aspnetFunctions.ImpersonateUser(server, Session["ImpersonatedUser"].ToString(), Session["ImpersonatedPassword"].ToString()))
            {
                // The local-machine test is a case-insensitive substring match on TextBoxSystem,
                // so "srv1.lan" counts as local on a machine named SRV1. Local targets keep the
                // default credentials because WMI rejects explicit credentials on local
                // connections.
                if (!TextBoxSystem.Text.ToLower().Contains(Environment.MachineName.ToLower()))
                {
                    WMISearch.Scope.Options.Username = server + @"\" + Session["ImpersonatedUser"].ToString(); ;
                    WMISearch.Scope.Options.Password = Session["ImpersonatedPassword"].ToString();
                }
            }
        }
        /// <summary>
        /// Fills the hardware role and processor counts. A WS-Management identify attempt picks the
        /// route: on failure it probes over RPC and then runs System.Management queries, and on
        /// success it enumerates the same classes over WS-Management. root receives the server or
        /// domain prefix the fallback route used; on the WS-Management route and on the RPC-failure
        /// return it keeps the caller's value. The caller stores root back into
        /// Session["ImpersonatedServer"].
        /// </summary>
        private void ColectWMIInformation(ref string root)
        {
            // Impersonation starts here. It is undone at the end of the method, on the RPC-failure
            // return, and on the retry after an HRESULT error.
            unit_aspnetFunctions.ImpersonateUser(Session["ImpersonatedServer"].ToString(), Session["ImpersonatedUser"].ToString(), Session["ImpersonatedPassword"].ToString());
            WSManClient myWMIUtil = new WSManClient(TextBoxSystem.Text, Session["ImpersonatedServer"].ToString() + @"\" + Session["ImpersonatedUser"].ToString(), Session["ImpersonatedPassword"].ToString());

            string wmiResult = String.Empty;

            bool TestWMI;
            // TryIdentify decides the whole branch: false sends the method down the RPC and
            // System.Management route, true down the WS-Management enumeration route.
            TestWMI = myWMIUtil.TryIdentify(out wmiResult);
            if (TestWMI == false)
            {
                // The WS-Management client is disposed right away on this route because nothing
                // below uses it again.
                myWMIUtil.Dispose();
                try
                {
                    // Serves as a reachability probe. If it throws, the error is shown, auto
                    // refresh is switched off, the busy flag is cleared, impersonation is undone,
                    // and the method returns without touching the counts.
                    RpcInterop.ConnectRpc(TextBoxSystem.Text, false);
                }
                catch (System.Exception a)
                {
                    LabelError.Text = "The server does not responds " + a.Message;
                    LabelError.Attributes.Add("class", "TextRedBold");
                    LabelError.Visible = true;
                    ImageError.Visible = false;
                    CheckBoxAutoRefresh.Checked = false;
                    // Stores the string "false" under AutoRefresh, which ButtonRefresh_Click reads
                    // as "not busy", so a later refresh is not refused.
                    Session.Add("AutoRefresh", ("false"));
                    unit_aspnetFunctions.UndoImpersonation();
                    return;
                }

                // DomainRole is the numeric role code from Win32_ComputerSystem; the text box
                // below receives the raw number, not a description.
                ObjectQuery Query = new ObjectQuery("select DomainRole from Win32_ComputerSystem");
                ManagementObjectSearcher WMISearch = new ManagementObjectSearcher(Query);
                // PacketPrivacy asks DCOM to sign and encrypt every packet of the remote query.
                WMISearch.Scope.Options.Authentication = AuthenticationLevel.PacketPrivacy;
                // The query targets Session["Server"], while ImpersonateWMISearch decides whether
                // credentials are local by looking at TextBoxSystem, so the two values need to
                // name the same host.
                WMISearch.Scope.Path.Server = Session["Server"].ToString();

                // The first attempt uses the session's server prefix for the account; the catch
                // below switches to the RootDomain application setting if that attempt fails with
                // an HRESULT error.
                root = Session["ImpersonatedServer"].ToString();

                ImpersonateWMISearch(WMISearch, root);

                try
                {
                    // Each connected-client check ends the response as soon as the browser has
                    // gone, so a long remote query stops consuming the worker instead of running
                    // to completion for nobody.
                    if (!Response.IsClientConnected)
                    {
                        CheckBoxAutoRefresh.Checked = false;
                        Response.End();
                        return;
                    }

                    // Get() is where the remote connection and authentication actually happen, so
                    // credential errors surface here; if several objects came back, the last one's
                    // role would be kept.
                    foreach (ManagementObject WMIEntry in WMISearch.Get())
                    {
                        TextBoxHWType.Text = WMIEntry["DomainRole"].ToString();

                        if (!Response.IsClientConnected)
                        {
                            CheckBoxAutoRefresh.Checked = false;
                            Response.End();
                            return;
                        }
                    }
                }
                catch (Exception UnAuthenticated)
                {
                    // Only errors whose message contains "HRESULT" (compared in upper case under
                    // the invariant culture) are treated as a credential problem. These get one
                    // retry with impersonation undone and the account prefix switched to
                    // RootDomain. If the retry fails it propagates, and any other error is
                    // rethrown to the caller, which shows the rights message.
                    if (UnAuthenticated.Message.ToUpper(CultureInfo.InvariantCulture).IndexOf("HRESULT") != -1)
                    {
                        unit_aspnetFunctions.UndoImpersonation();
                        root = unit_aspnetFunctions.GetApplicationSetting("RootDomain");

                        ImpersonateWMISearch(WMISearch, root);

                        ManagementObjectCollection Results = WMISearch.Get();

                        foreach (ManagementObject WMIEntry in Results)
                        {
                            TextBoxHWType.Text = WMIEntry["DomainRole"].ToString();
                        }
                    }
                    else
                    {
                        // A bare throw keeps the original stack trace for the caller's error
                        // label.
                        throw;
                    }
                }

                // NumberOfProcessors counts every Win32_Processor object returned, and
                // PhysicalProcessors counts distinct DeviceID strings. For example, objects with
                // DeviceID CPU0 and CPU1 give 2 and 2.
                int NumberOfProcessors = 0;
                int NumberOfPhysicalProcessors = 0;
                ArrayList PhysicalProcessors = new ArrayList();

                // A fresh searcher is needed for the new query; it reuses root, so after a
                // successful RootDomain retry the processor query also runs under that prefix.
                Query = new ObjectQuery("select DeviceID from Win32_Processor");
                WMISearch = new ManagementObjectSearcher(Query);
                WMISearch.Scope.Path.Server = Session["Server"].ToString();
                WMISearch.Scope.Options.Authentication = AuthenticationLevel.PacketPrivacy;

                //Impersonate the user to perform the query
                ImpersonateWMISearch(WMISearch, root);

                if (!Response.IsClientConnected)
                {
                    CheckBoxAutoRefresh.Checked = false;
                    Response.End();
                    return;
                }

                foreach (ManagementObject WMIentry in WMISearch.Get())
                {
                    try
                    {
                        if (!Response.IsClientConnected)
                        {
                            CheckBoxAutoRefresh.Checked = false;
                            Response.End();
                            return;
                        }

                        //Calcs The number of logical processors
                        NumberOfProcessors++;

                        //Calcs the physical processors
                        string PhysicalCPUNumber = WMIentry["DeviceID"].ToString();
                        // The increment above runs before DeviceID is read, so an object whose
                        // DeviceID throws is still counted as logical but is skipped by the catch
                        // and never counted as physical.
                        if (PhysicalProcessors.Contains(PhysicalCPUNumber) == false)
                        {
                            PhysicalProcessors.Add(PhysicalCPUNumber);
                        }
                    }
                    catch
                    {
                        //if there is not DeviceID just ignore it
                    }

                }

                //writes the number of logical processors in the text box
                NumberOfPhysicalProcessors = PhysicalProcessors.Count;

                // The counts written here are what GetInformation later divides the processor
                // queue length by, which is why Timer_Tick collects them first when the box is
                // empty.
                TextBoxNrOfLogicalProcessors.Text = NumberOfProcessors.ToString();

                //writes the number of physical processors in the text box
                TextBoxNrOfPhysicalProcessors.Text = NumberOfPhysicalProcessors.ToString();
            }
            else
            {
                // WS-Management route: each query's first result row is searched for the quoted
                // property name followed by " = ", and the text after it is taken. Only the role
                // and the logical processor count are filled here, so the physical-processor box
                // keeps the value Page_Load read from the database.
                List<string> result = null;
                string mySQLQueryString = @"select DomainRole from Win32_ComputerSystem";
                string Server = Session["Server"].ToString();

                myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                // result[0] assumes the enumeration returned at least one row; an empty list
                // throws out to the caller's error handler.
                var myStringBuilder = WSManClient.ExtractBetween(result[0], "\"DomainRole\" = ");
                string tValue = myStringBuilder.ToString();
                TextBoxHWType.Text = tValue;

                // The list is cleared before the next query reuses the variable for its out
                // result.
                result.Clear();

                mySQLQueryString = @"select NumberOfLogicalProcessors from Win32_ComputerSystem";
                myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                var StrValue = WSManClient.ExtractBetween(result[0], "\"NumberOfLogicalProcessors\" = ").ToString();
                TextBoxNrOfLogicalProcessors.Text = StrValue;
            }
            // Ends impersonation for both routes once they finish normally.
            unit_aspnetFunctions.UndoImpersonation();
        }

        /// <summary>
        /// Shows the status label and busy image, collects the hardware details, and then saves the
        /// resulting root into Session["ImpersonatedServer"], where later ImpersonateUser calls and
        /// GetInformation read it. Any exception replaces the label with the rights message, stops
        /// the timer and undoes impersonation.
        /// </summary>
        protected void ButtonCollectWMIINfo_Click(object sender, System.EventArgs e)
        {
            string root = string.Empty;

            try
            {
                LabelError.Visible = true;
                ImageError.Visible = true;

                ColectWMIInformation(ref root);
                // Session.Add overwrites an existing key, so this replaces the previous server
                // prefix rather than adding a second entry.
                Session.Add("ImpersonatedServer", root);
            }
            catch (Exception a)
            {
                LabelError.Text = "There is not rigths to connect to the server, please verify the user shares and hardware specifications :" + a.Message;
                LabelError.Attributes.Add("class", "TextRedBold");
                LabelError.Visible = true;
                ImageError.Visible = false;
                CheckBoxAutoRefresh.Checked = false;
                StopTimer();
                unit_aspnetFunctions.UndoImpersonation();
            }
        }

        /// <summary>
        /// Runs on every request, postbacks and timer ticks included. It redirects when the Python
        /// flag is set, registers the stylesheet and the embedded configuration script, and
        /// re-checks the remote-console host so the BMC button reflects the current state. Database
        /// reads happen only on the first, non-postback request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Session["Python"] must already exist, or ToString throws. The comparison ignores
            // case, so "True" and "TRUE" both redirect, and Response.Redirect ends the request
            // here.
            if (Session["Python"].ToString().ToUpper(CultureInfo.InvariantCulture) == "TRUE")
            {
                Response.Redirect("webformdetailhistory.py");
            }
            StringBuilder StyleSheet = new StringBuilder();
            unit_aspnetFunctions.ChangeStyleSheet(ref StyleSheet, unit_aspnetFunctions.GetApplicationSetting("HRStyle"));
            ClientScript.RegisterStartupScript(this.GetType(), "CssFancyType", StyleSheet.ToString());

            // The configuration script is registered once per page; the stylesheet script above is
            // registered on every request.
            if (ClientScript.IsStartupScriptRegistered("ConfigurationScript") == false)
            {
                string ClientReference = unit_aspnetFunctions.GetEmbeddedResource("cyvatro.net.Configuration.Configuration.js");
                ClientScript.RegisterStartupScript(this.GetType(), "ConfigurationScript", ClientReference);
            }
            // The ping target is the RemoteKVMHost application value with the server name
            // appended, so a prefix "kvm-" and server "srv1" give "kvm-srv1". ButtonBMC_Click
            // builds its URL from the same concatenation.
            if (CheckPing(Application["RemoteKVMHost"].ToString() + Session["Server"].ToString()) == true)
            {
                ButtonBMC.Enabled = true;
                ButtonBMC.ToolTip = "Get the Management console";
            }
            else
            {
                ButtonBMC.Enabled = false;
                ButtonBMC.ToolTip = "Could not detect a message response from remote management server, please check the IP and the communication";
            }
            // The database reads and the no-cache headers apply only to the initial page request.
            if (!IsPostBack)
            {
                //Set a non cachable response for the browser
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1d);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.AppendHeader("Pragma", "no-cache");

                // Starts the busy flag as a bool whose ToString is "False". ButtonRefresh_Click
                // compares against "true", so this counts as not busy, just like the string
                // "false" stored elsewhere.
                Session.Add("AutoRefresh", (bool.Parse("false")));
                try
                {
                    LabelTitle.Text = "System Details " + Session["Server"].ToString();
                    // The context exposes a connection and prepared commands that take an
                    // @Servername parameter. Closing before opening makes Open start from a closed
                    // connection whatever state the context left it in.
                    DatabaseContext Database = new DatabaseContext(Application["ConnectionString"].ToString());
                    Database.dbConnection.Close();
                    Database.dbConnection.Open();
                    //build the sql string and fill the textboxes with the serverinformation
                    Database.dbCommand.Parameters["@Servername"].Value = Session["Server"].ToString();

                    SqlDataReader dbReader = Database.dbCommand.ExecuteReader();
                    // The result of Read is not checked, so when no row matches the server,
                    // reading the first column throws and the outer catch reports it as an
                    // unhandled error.
                    dbReader.Read();
                    TextBoxSystem.Text = dbReader["Systemname"].ToString();
                    TextBoxDescription.Text = dbReader["Description"].ToString();
                    TextBoxOS.Text = dbReader["OSVersion"].ToString();

                    // A Windows system whose OS text does not contain the OSTypeToUpdate setting
                    // is flagged in red with a tooltip. For example, a setting "2019" and an OS of
                    // "Windows Server 2012" trigger the warning, while non-Windows systems never
                    // do.
                    if ((!TextBoxOS.Text.Contains(Application["OSTypeToUpdate"].ToString())) && TextBoxOS.Text.Contains("Windows"))
                    {
                        TextBoxSystem.ForeColor = System.Drawing.Color.Red;
                        TextBoxSystem.ToolTip = String
                            .Format(@"This is a {0}OS!!! running {1} No Automated updates will be performed on this server, please monitor the update process ",
                                    Application["OSTypeToUpdate"].ToString(), TextBoxOS.Text);
                    }
                    TextBoxSP.Text = dbReader["OSSP"].ToString();
                    TextBoxSerialNumber.Text = dbReader["SerialNumber"].ToString();
                    TextBoxTotalMemory.Text = dbReader["TotalMemory"].ToString();
                    TextBoxNrOfPhysicalProcessors.Text = dbReader["NrOfProcessors"].ToString();
                    TextBoxHWType.Text = dbReader["HWType"].ToString();
                    dbReader.Close();
                    Database.dbConnection.Close();
                    // Network switch details come from a second database selected with
                    // ChangeDatabase. Any failure in this block is swallowed, so the system
                    // details still display and the network boxes simply stay empty.
                    try
                    {
                        Database.dbConnection.Open();
                        Database.dbCommandGetNetworkInfo.Parameters["@Servername"].Value = Session["Server"].ToString();
                        Database.dbCommandGetNetworkInfo.Connection.ChangeDatabase("DbName");
                        SqlDataReader ReaderNW = Database.dbCommandGetNetworkInfo.ExecuteReader();
                        ReaderNW.Read();
                        TextBoxNWDevice.Text = ReaderNW["Device"].ToString().Trim();
                        TextBoxNWPort.Text = ReaderNW["Port"].ToString().Trim();
                        TextBoxNWvtpDomain.Text = ReaderNW["vtpDomain"].ToString().Trim();
                        TextBoxNWVLAN.Text = ReaderNW["VLAN"].ToString().Trim();
                        ReaderNW.Close();
                        Database.dbConnection.Close();
                        // The connection is reopened only to switch the database back before
                        // closing it again.
                        Database.dbConnection.Open();
                        Database.dbCommandGetNetworkInfo.Connection.ChangeDatabase("DefectTrackingTracesMDM");
                        Database.dbConnection.Close();
                    }
                    catch { }
                    // VMware systems get the manage and remote-desktop buttons disabled;
                    // GetInformation disables them again on every VMware refresh.
                    if (TextBoxOS.Text.ToLower(CultureInfo.InvariantCulture).Contains("vmware"))
                    {
                        ButtonManageComputer.Enabled = false;
                        ButtonRDP.Enabled = false;
                    }
                    // Hides the busy image once the initial load succeeds.
                    ImageError.Visible = false;
                }
                catch (Exception a)
                {
                    LabelError.Text = "Unhandled Error " + a.Message;
                    LabelError.Attributes.Add("class", "TextRedBold");
                    LabelError.Visible = true;
                    ImageError.Visible = false;
                    CheckBoxAutoRefresh.Checked = false;
                }

            }

        }

        /// <summary>
        /// Returns a sorted copy and leaves the input array unchanged, using the default string
        /// comparer. For example, {"D:", "C:"} comes back as {"C:", "D:"}. GetInformation uses it
        /// so disk rows appear in name order; a null array throws.
        /// </summary>
        public static string[] SortArray(string[] array)
        {
            string[] Results = (string[])array.Clone();
            Array.Sort(Results);
            return Results;
        }

        /// <summary>
        /// Refreshes the load figures. VMware systems are handled through HostInfoReader with
        /// credentials read from the database. Other systems try a WS-Management identify: on
        /// failure it samples Windows performance counters and queries memory over
        /// System.Management, and on success it reads the same figures through WS-Management
        /// enumeration. Every exit path clears the AutoRefresh busy flag, and finally disposes the
        /// WS-Management client if one was created.
        /// </summary>
        private void GetInformation()
        {
            DatabaseContext Database = null;
            SqlDataReader Reader = null;
            string srvUsername = null, srvPassword = null;
            HostInfoReader WMIMemoryCounters = null;
            ArrayList LogicalDisks = null;
            string CPUUsage = null, MemoryUsage = null;
            WSManClient myWMIUtil = null;

            double Usage = 0;
            try
            {
                // The VMware branch is self-contained and always returns, so nothing below it runs
                // for these systems. It does not impersonate and instead passes stored credentials
                // to the host reader.
                if (TextBoxOS.Text.ToLower(CultureInfo.InvariantCulture).Contains("vmware"))
                {
                    try
                    {
                        // Ping target
                        if (CheckPing(TextBoxSystem.Text) == false)
                        {
                            LabelError.Text = "Not supported";
                            LabelError.Attributes.Add("class", "TextRedBold");

                            LabelError.Visible = true;
                            ImageError.Visible = false;
                            CheckBoxAutoRefresh.Checked = false;
                            Session.Add("AutoRefresh", ("false"));

                            return;
                        }

                        // Credentials come from the first row of dbCommandGetSrvCreds; the reader
                        // and connection are closed right after so they are not held during the
                        // slow host query.
                        Database = new DatabaseContext(Application["ConnectionString"].ToString());
                        Database.dbConnection.Close();
                        Database.dbConnection.Open();
                        Reader = Database.dbCommandGetSrvCreds.ExecuteReader();
                        Reader.Read();
                        srvUsername = Reader["srvLogin"].ToString();
                        srvPassword = Reader["srvPassword"].ToString();
                        Reader.Close();
                        Database.dbConnection.Close();
                        WMIMemoryCounters = new HostInfoReader();
                        LogicalDisks = new ArrayList();
                        CPUUsage = string.Empty;
                        MemoryUsage = string.Empty;
                        string OperatingSystem = string.Empty;
                        string Processor = string.Empty;
                        string DeviceType = string.Empty;
                        string TotalMemory = string.Empty;
                        string AvailableMbytes = string.Empty;
                        string SystemName = string.Empty;
                        int Speed = 0;
                        DateTime LastRebootTime = DateTime.MinValue;
                        try
                        {
                            // GetHostInfo fills all figures through out parameters. If it throws,
                            // the error is shown but execution continues with CPUUsage still
                            // empty, so the double.Parse below throws and the outer catch replaces
                            // the label with "Unhandled Error".
                            WMIMemoryCounters.GetHostInfo(TextBoxSystem.Text, srvUsername, srvPassword, out SystemName, out OperatingSystem, out Processor,
                            out DeviceType, out TotalMemory, out AvailableMbytes, out LogicalDisks, out CPUUsage, out MemoryUsage
                            , out LastRebootTime, out Speed);

                        }
                        catch (System.Exception a)
                        {
                            LabelError.Text = (" Erro in Data.\n" + a.Source);
                            LabelError.Attributes.Add("class", "TextRedBold");

                            LabelError.Visible = true;
                            ImageError.Visible = false;
                            CheckBoxAutoRefresh.Checked = false;
                            Session.Add("AutoRefresh", ("false"));
                        }


                        //write the CPU usage
                        Usage = double.Parse(CPUUsage);
                        // Above 50 the text goes into the filled bar cell, and above 90 that cell
                        // turns red on white. Otherwise the text goes into the right-hand cell
                        // with the description box's colours. For example, 95 gives "95.0%" in
                        // red, and 37.26 gives "37.3%" in cell 1.
                        if (Usage > 50)
                        {
                            TableCPUUsage.Rows[0].Cells[1].Text = string.Empty;
                            TableCPUUsage.Rows[0].Cells[0].Text = Usage.ToString("0.0") + '%';
                            if (Usage > 90)
                            {
                                TableCPUUsage.Rows[0].Cells[0].BackColor = System.Drawing.Color.Red;
                                TableCPUUsage.Rows[0].Cells[0].ForeColor = System.Drawing.Color.White;
                            }
                        }
                        else
                        {
                            TableCPUUsage.Rows[0].Cells[0].Text = string.Empty;
                            TableCPUUsage.Rows[0].Cells[1].Text = Usage.ToString("0.0") + '%';
                            TableCPUUsage.Rows[0].Cells[1].BackColor = TextBoxDescription.BackColor;
                            TableCPUUsage.Rows[0].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                        }
                        // The width is floored at 0.5 so a near-idle bar still shows a sliver. For
                        // example, a usage of 0.2 is drawn with a width of "0.5%", while the text
                        // above already shows "0.2%".
                        if (Usage <= 0.5)
                        {
                            Usage = 0.5;
                        }
                        TableCPUUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0", CultureInfo.CurrentCulture) + '%');

                        //write the CPU Queue Leght
                        TextBoxCPUQLength.Text = "NA";

                        // Memory uses the same 50 and 90 thresholds and the same 0.5 width floor
                        // as the CPU bar.
                        Usage = double.Parse(MemoryUsage);
                        if (Usage > 50)
                        {
                            TableMemoryUsage.Rows[0].Cells[1].Text = string.Empty;
                            if (Usage > 90)
                            {
                                TableMemoryUsage.Rows[0].Cells[0].BackColor = System.Drawing.Color.Red;
                                TableMemoryUsage.Rows[0].Cells[0].ForeColor = System.Drawing.Color.White;
                            }
                            TableMemoryUsage.Rows[0].Cells[0].Text = Usage.ToString("0.0") + '%';
                        }
                        else
                        {
                            TableMemoryUsage.Rows[0].Cells[0].Text = string.Empty;
                            TableMemoryUsage.Rows[0].Cells[1].Text = Usage.ToString("0.0") + '%';
                            TableMemoryUsage.Rows[0].Cells[1].BackColor = TextBoxDescription.BackColor;
                            TableMemoryUsage.Rows[0].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                        }
                        if (Usage <= 0.5)
                        {
                            Usage = 0.5;
                        }
                        TableMemoryUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');


                        //writes the total memory the system have
                        TextBoxTotalMemory.Text = TotalMemory;

                        //write Network information
                        TableNetworkUsage.Rows[0].Cells[1].Text = "NA";
                        // This source gives no network usage, so the bar is set to zero width with
                        // "NA", and only the link speed from the host reader is shown.
                        TableNetworkUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit("0" + '%');
                        TextBoxNetworkSpeed.Text = Speed.ToString() + "Mbps";

                        // Each LogicalDisks entry is a "name:number" string. The name is the text
                        // before the first colon and the number is the rest, multiplied by 1024.
                        // For example, "C:2048" gives 2097152, which is over 1024, so it is
                        // divided back to 2048 and shown as "2048.00 Gbyte". "E:0" gives "0.00
                        // Mbytes" in red, and "E:1" gives "1024.00 Mbytes" with no highlight.
                        for (int i = 0; i < LogicalDisks.Count; i++)
                        {
                            // Space
                            System.Web.UI.WebControls.TableRow NewRow = new System.Web.UI.WebControls.TableRow();

                            System.Web.UI.WebControls.TableCell Cell1 = new System.Web.UI.WebControls.TableCell();
                            System.Web.UI.WebControls.TableCell Cell2 = new System.Web.UI.WebControls.TableCell();

                            NewRow.Cells.Add(Cell1);
                            NewRow.Cells.Add(Cell2);

                            TableDiskSpace.Rows.Add(NewRow);

                            string DriveName = LogicalDisks[i].ToString().Substring(0, LogicalDisks[i].ToString().IndexOf(":"));
                            string DriveFreeSpace = LogicalDisks[i].ToString().Replace(DriveName + ":", string.Empty);
                            // A non-numeric remainder makes int.Parse throw, which sends control
                            // to the catch below.
                            Single Result = int.Parse(DriveFreeSpace) * 1024;

                            Cell1.Text = "Drive " + DriveName;

                            if (Result > 1024)
                            {
                                Result = Result / 1024;
                                Cell2.Text = Result.ToString("0.00") + " Gbyte";
                                Cell2.BackColor = TextBoxDescription.BackColor;
                                Cell2.ForeColor = TextBoxDescription.ForeColor;

                            }
                            else
                            {
                                Cell2.Text = Result.ToString("0.00") + " Mbytes";
                                if (Result < 500)
                                {
                                    Cell2.BackColor = System.Drawing.Color.Red;
                                    Cell2.ForeColor = System.Drawing.Color.White;
                                }
                            }
                        }
                        // The boot time uses the server's current culture format.
                        TextBoxSystemStarted.Text = LastRebootTime.ToString();
                        ButtonManageComputer.Enabled = false;
                        ButtonRDP.Enabled = false;
                    }
                    catch (System.Exception a)
                    {
                        if (Reader != null)
                        {
                            Reader.Close();
                        }
                        if (Database != null)
                        {
                            Database.dbConnection.Close();
                        }
                        LabelError.Text = "Unhandled Error " + a.Message;
                        LabelError.Attributes.Add("class", "TextRedBold");
                        LabelError.Visible = true;
                        ImageError.Visible = false;
                        CheckBoxAutoRefresh.Checked = false;
                        Session.Add("AutoRefresh", ("false"));
                    }
                    // Clears the busy flag on both the success and failure paths before leaving
                    // the VMware branch.
                    Session.Add("AutoRefresh", ("false"));
                    return;
                }

                // For non-VMware systems, impersonation starts and a WS-Management client is built
                // from the same session values that ColectWMIInformation uses.
                unit_aspnetFunctions.ImpersonateUser(Session["ImpersonatedServer"].ToString(), Session["ImpersonatedUser"].ToString(), Session["ImpersonatedPassword"].ToString());
                myWMIUtil = new WSManClient(TextBoxSystem.Text, Session["ImpersonatedServer"].ToString() + @"\" + Session["ImpersonatedUser"].ToString(), Session["ImpersonatedPassword"].ToString());
                string wmiResult = string.Empty;

                // test the remote management connection to the system
                bool TestWMI = myWMIUtil.TryIdentify(out wmiResult);

                // Failed identify: reachability is probed over RPC first, and a failure is shown
                // with auto refresh off before returning; the finally block still disposes the
                // client.
                if (TestWMI == false)
                {
                    try
                    {
                        RpcInterop.ConnectRpc(TextBoxSystem.Text, false);
                    }
                    catch (System.Exception a)
                    {
                        LabelError.Text = "Unhandled Error " + a.Message;
                        LabelError.Attributes.Add("class", "TextRedBold");
                        LabelError.Visible = true;
                        ImageError.Visible = false;
                        CheckBoxAutoRefresh.Checked = false;
                        Session.Add("AutoRefresh", ("false"));
                        unit_aspnetFunctions.UndoImpersonation();
                        return;
                    }

                    // Local accumulators for the counter path. Value is reused in turn for network
                    // utilisation, averaged CPU load and free disk megabytes, so each use resets
                    // or overwrites it first.
                    Single Value = 0;
                    Single Avg = 0;
                    Single Bandwidth = 0;
                    Single DiskQueue = 0;
                    Single FreeSpace = 0;
                    string DeviceType = string.Empty;

                    // Ten samples 100 ms apart make each averaging loop take about one second.
                    // Each qualifying network interface costs roughly 1.2 s: two bandwidth reads
                    // plus ten traffic reads.
                    float SampleCount = 10;

                    CheckTerminate();
                    // Impersonation is undone and started again from the session values just
                    // before the remote counters are created.
                    unit_aspnetFunctions.UndoImpersonation();
                    unit_aspnetFunctions.ImpersonateUser(Session["ImpersonatedServer"].ToString(), Session["ImpersonatedUser"].ToString(), Session["ImpersonatedPassword"].ToString());
                    try
                    {
                        // Setting MachineName after construction points each counter at the remote
                        // host in TextBoxSystem.
                        pCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                        pCounter.MachineName = TextBoxSystem.Text;

                        pCounterCq = new PerformanceCounter("System", "Processor Queue Length");
                        pCounterCq.MachineName = TextBoxSystem.Text;

                        // The queue length is an instantaneous counter, so its first reading is
                        // usable. The first NextValue of % Processor Time returns 0 because a rate
                        // needs two samples, so the width set next is provisional and is replaced
                        // after the averaging loop further down.
                        TextBoxCPUQLength.Text = pCounterCq.NextValue().ToString();
                        TableCPUUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(pCounter.NextValue().ToString(CultureInfo.InvariantCulture));
                        TableCPUUsage.Rows[0].Cells[0].Text = pCounter.ToString() + "%";
                        CheckTerminate();


                        // Lists the Network Interface instances on the remote host; each instance
                        // becomes at most one row of the network table.
                        PerformanceCounterCategory performancecounterCategory = new PerformanceCounterCategory();

                        performancecounterCategory.MachineName = TextBoxSystem.Text;
                        performancecounterCategory.CategoryName = "Network Interface";
                        string[] NetworkInstances = performancecounterCategory.GetInstanceNames();
                        int RowIndex = 1;
                        TextBoxNetworkSpeed.Text = string.Empty;

                        foreach (string name in NetworkInstances)
                        {
                            CheckTerminate();
                            // The loopback instance is skipped by exact name, compared in upper
                            // case.
                            if (name.ToUpper(CultureInfo.InvariantCulture) != "MICROSOFT TCP LOOPBACK INTERFACE")
                            {
                                DeviceType = name;
                                try
                                {
                                    pCounterR = new PerformanceCounter();
                                    pCounterR.MachineName = TextBoxSystem.Text;
                                    pCounterR.CategoryName = "Network Interface";
                                    pCounterR.CounterName = "Current Bandwidth";
                                    pCounterR.InstanceName = DeviceType;

                                    // Current Bandwidth is read twice, 100 ms apart, and only the
                                    // second reading is kept.
                                    for (int i = 1; i <= 2; i++)
                                    {
                                        CheckTerminate();
                                        Bandwidth = pCounterR.NextValue();
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    // The same counter object is switched to Bytes Total/sec. A
                                    // new pCounterR is created for each interface, so only the
                                    // last one is still referenced when the counters are closed.
                                    pCounterR.CounterName = "Bytes Total/sec";

                                    Value = 0;

                                    for (int i = 1; i <= SampleCount; i++)
                                    {
                                        CheckTerminate();

                                        // Each sample converts bytes per second to bits and
                                        // divides by the link bandwidth in bits per second. For
                                        // example, 1,250,000 bytes/s on a 100,000,000 bit/s link
                                        // gives 0.1 per sample, 1.0 over ten samples, then 0.1
                                        // after the division below, which is 10% usage.
                                        Value = Value + 8 * pCounterR.NextValue() / Bandwidth;
                                        System.Threading.Thread.Sleep(100);
                                    }

                                    Value = Value / (int)SampleCount;


                                    // Calcutate % Usage
                                    Usage = Value * 100;

                                    // Converts bits per second to Mbps: 100,000,000 becomes 100,
                                    // shown as "100.0Mbps".
                                    Bandwidth = Bandwidth / 1000 / 1000;

                                    // Interfaces under 0.9 Mbps, including a bandwidth of 0 where
                                    // the float division gave NaN or infinity instead of throwing,
                                    // get no row and do not advance RowIndex.
                                    if (Bandwidth < 0.9) // so the speed results are to low to calculate the % of usage
                                    {
                                        continue;
                                    }

                                    TextBoxNetworkSpeed.Text += Bandwidth.ToString("0.0") + "Mbps" + Environment.NewLine;

                                    // A row is added only when the table has fewer rows than
                                    // RowIndex. For example, the second qualifying interface with
                                    // only the markup row present adds one row and then writes to
                                    // index 1. New rows copy cell 0's colours from the first row.
                                    if (TableNetworkUsage.Rows.Count < RowIndex)
                                    {
                                        System.Web.UI.WebControls.TableRow NetworkRow = new System.Web.UI.WebControls.TableRow();

                                        System.Web.UI.WebControls.TableCell NetworkCell1 = new System.Web.UI.WebControls.TableCell();
                                        System.Web.UI.WebControls.TableCell NetworkCell2 = new System.Web.UI.WebControls.TableCell();

                                        NetworkCell1.ForeColor = TableNetworkUsage.Rows[0].Cells[0].ForeColor;
                                        NetworkCell1.BackColor = TableNetworkUsage.Rows[0].Cells[0].BackColor;

                                        NetworkRow.Cells.Add(NetworkCell1);
                                        NetworkRow.Cells.Add(NetworkCell2);

                                        TableNetworkUsage.Rows.Add(NetworkRow);
                                    }

                                    TableNetworkUsage.Rows[RowIndex - 1].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');
                                    CheckTerminate();
                                    // Network text moves into the bar above 50, and the bar turns
                                    // red above 70, a lower threshold than CPU and memory. Unlike
                                    // those bars, this width has no 0.5 floor.
                                    if (Usage > 50)
                                    {
                                        TableNetworkUsage.Rows[RowIndex - 1].Cells[1].Text = string.Empty;
                                        TableNetworkUsage.Rows[RowIndex - 1].Cells[0].Text = Usage.ToString("0.0") + '%';
                                        if (Usage > 70)
                                        {
                                            TableNetworkUsage.Rows[RowIndex - 1].Cells[0].BackColor = System.Drawing.Color.Red;
                                            TableNetworkUsage.Rows[RowIndex - 1].Cells[0].ForeColor = System.Drawing.Color.White;
                                        }
                                    }
                                    else
                                    {
                                        TableNetworkUsage.Rows[RowIndex - 1].Cells[1].BackColor = TextBoxDescription.BackColor;
                                        TableNetworkUsage.Rows[RowIndex - 1].Cells[1].ForeColor = TextBoxDescription.ForeColor;

                                        TableNetworkUsage.Rows[RowIndex - 1].Cells[0].Text = string.Empty;
                                        TableNetworkUsage.Rows[RowIndex - 1].Cells[1].Text = Usage.ToString("0.0") + '%';
                                    }

                                    // Gives the speed box one visible line per listed interface,
                                    // matching the lines appended above.
                                    TextBoxNetworkSpeed.Rows = RowIndex;

                                    RowIndex++;
                                }
                                catch { }
                            }
                        }
                        //The percentages need to be clean because the previous reading was a timing problem here they are calculate again
                        Value = 0;
                        // By now pCounter has a previous sample, so these ten readings are real
                        // rates. Avg accumulates queue-length readings over the same loop.
                        for (int i = 1; i <= SampleCount; i++)
                        {
                            CheckTerminate();
                            Value = Value + pCounter.NextValue();

                            Avg = Avg + pCounterCq.NextValue();
                            System.Threading.Thread.Sleep(100);
                        }
                        // The sum is averaged, divided by 100 and multiplied by 100 again below,
                        // which gives the mean percentage. For example, samples averaging 42 give
                        // a Value of 0.42 and a Usage of 42, shown as "42.0%" in cell 1.
                        Value = (Value / SampleCount) / 100;

                        Usage = Value * 100;

                        if (Usage > 50)
                        {
                            TableCPUUsage.Rows[0].Cells[1].Text = string.Empty;
                            TableCPUUsage.Rows[0].Cells[0].Text = Usage.ToString("0.0") + '%';
                            if (Usage > 90)
                            {
                                TableCPUUsage.Rows[0].Cells[0].BackColor = System.Drawing.Color.Red;
                                TableCPUUsage.Rows[0].Cells[0].ForeColor = System.Drawing.Color.White;
                            }
                        }
                        else
                        {
                            TableCPUUsage.Rows[0].Cells[0].Text = string.Empty;
                            TableCPUUsage.Rows[0].Cells[1].Text = Usage.ToString("0.0") + '%';

                            TableCPUUsage.Rows[0].Cells[1].BackColor = TextBoxDescription.BackColor;
                            TableCPUUsage.Rows[0].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                        }
                        if (Usage <= 0.5)
                        {
                            Usage = 0.5;
                        }
                        CheckTerminate();
                        TableCPUUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');

                        // Actualiza Queue Length y colorea celda
                        Avg = Avg / SampleCount;

                        // Check and normalize queue length
                        if (TextBoxNrOfLogicalProcessors.Text != string.Empty)
                        {
                            // With more than one logical processor the queue is shown per
                            // processor: 12 on 4 processors gives 3.0, which is not red because
                            // red needs more than 4. An empty box skips the division, and
                            // non-numeric text throws out to the catch below.
                            if (int.Parse(TextBoxNrOfLogicalProcessors.Text) > 1)
                            {
                                Avg = Avg / int.Parse(TextBoxNrOfLogicalProcessors.Text);
                            }
                        }

                        TextBoxCPUQLength.Text = Avg.ToString("0.0");

                        if (Avg > 4)
                        {
                            TextBoxCPUQLength.BackColor = System.Drawing.Color.Red;
                            TextBoxCPUQLength.ForeColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            TextBoxCPUQLength.BackColor = TextBoxDescription.BackColor;
                            TextBoxCPUQLength.ForeColor = TextBoxDescription.ForeColor;
                        }

                        CheckTerminate();

                        // pCounterD samples % Free Space, and its three-sample average is what
                        // fills TableDiskQLength, drawn red above 5. pCounterI's Free Megabytes
                        // reading fills TableDiskSpace.
                        pCounterD = new PerformanceCounter();
                        pCounterD.MachineName = TextBoxSystem.Text;

                        pCounterD.CategoryName = "LogicalDisk";
                        pCounterD.CounterName = "% Free Space";
                        performancecounterCategory.MachineName = TextBoxSystem.Text;
                        performancecounterCategory.CategoryName = "LogicalDisk";

                        CheckTerminate();

                        pCounterI = new PerformanceCounter();
                        pCounterI.MachineName = TextBoxSystem.Text;
                        pCounterI.CategoryName = "LogicalDisk";
                        pCounterI.CounterName = "Free Megabytes";

                        try
                        {
                            // If the LogicalDisk category cannot be read, the catch switches the
                            // category and pCounterD to PhysicalDisk. pCounterI stays on
                            // LogicalDisk but is never read in that mode, because both of its uses
                            // check the category name first.
                            CheckTerminate();
                            NetworkInstances = performancecounterCategory.GetInstanceNames();
                        }
                        catch
                        {
                            performancecounterCategory.CategoryName = "PhysicalDisk";
                            pCounterD.CategoryName = performancecounterCategory.CategoryName;
                            NetworkInstances = performancecounterCategory.GetInstanceNames();
                        }

                        // NetworkInstances is reused here to hold the disk instance names, sorted
                        // so the rows come out in order.
                        NetworkInstances = SortArray(NetworkInstances);

                        foreach (string name in NetworkInstances)
                        {
                            CheckTerminate();
                            if (name.ToUpper(CultureInfo.InvariantCulture) != "_TOTAL")
                            {
                                pCounterD.InstanceName = name;
                                pCounterI.InstanceName = name;

                                DiskQueue = 0;
                                // Three samples 50 ms apart: the pCounterD readings are summed and
                                // averaged, while Value keeps only the last free-megabytes
                                // reading.
                                for (int i = 1; i <= 3; i++)
                                {
                                    DiskQueue += pCounterD.NextValue();
                                    if (performancecounterCategory.CategoryName.ToLower(CultureInfo.InvariantCulture) != "physicaldisk")
                                    {
                                        Value = pCounterI.NextValue();
                                    }
                                    System.Threading.Thread.Sleep(50);
                                }

                                DiskQueue = DiskQueue / 3;

                                System.Web.UI.WebControls.TableRow NewRow = new System.Web.UI.WebControls.TableRow();

                                System.Web.UI.WebControls.TableCell Cell1 = new System.Web.UI.WebControls.TableCell();
                                System.Web.UI.WebControls.TableCell Cell2 = new System.Web.UI.WebControls.TableCell();

                                NewRow.Cells.Add(Cell1);
                                NewRow.Cells.Add(Cell2);

                                TableDiskQLength.Rows.Add(NewRow);

                                Cell1.Text = "Drive " + name.Trim();
                                Cell2.Text = DiskQueue.ToString("0.0");
                                if (DiskQueue > 5)
                                {
                                    Cell2.BackColor = System.Drawing.Color.Red;
                                    Cell2.ForeColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    Cell2.BackColor = TextBoxDescription.BackColor;
                                    Cell2.ForeColor = TextBoxDescription.ForeColor;
                                }

                                // Space
                                NewRow = new System.Web.UI.WebControls.TableRow();

                                Cell1 = new System.Web.UI.WebControls.TableCell();
                                Cell2 = new System.Web.UI.WebControls.TableCell();

                                NewRow.Cells.Add(Cell1);
                                NewRow.Cells.Add(Cell2);

                                TableDiskSpace.Rows.Add(NewRow);

                                Cell1.Text = "Drive " + name.Trim();
                                // Free space arrives in megabytes. 20480 is shown as "20.00
                                // Gbyte", while 300 stays "300.00 Mbytes" and is marked red for
                                // being under 500. The PhysicalDisk fallback has no free-space
                                // reading, so it shows "NA".
                                if (performancecounterCategory.CategoryName.ToLower(CultureInfo.InvariantCulture) != "physicaldisk")
                                {
                                    if (Value > 1024)
                                    {
                                        Value = Value / 1024;
                                        Cell2.Text = Value.ToString("0.00") + " Gbyte";
                                        Cell2.BackColor = TextBoxDescription.BackColor;
                                        Cell2.ForeColor = TextBoxDescription.ForeColor;

                                    }
                                    else
                                    {
                                        Cell2.Text = Value.ToString("0.00") + " Mbytes";
                                        if (Value < 500)
                                        {
                                            Cell2.BackColor = System.Drawing.Color.Red;
                                            Cell2.ForeColor = System.Drawing.Color.White;
                                        }
                                    }
                                }
                                else
                                {
                                    Cell2.Text = "NA";
                                    Cell2.BackColor = TextBoxDescription.BackColor;
                                    Cell2.ForeColor = TextBoxDescription.ForeColor;
                                }
                            }
                        }
                        // Closes the counters before ending impersonation; this is only reached
                        // when the whole block above completed.
                        pCounter.Close();
                        pCounterR.Close();
                        pCounterCq.Close();
                        pCounterD.Close();
                        pCounterI.Close();
                        unit_aspnetFunctions.UndoImpersonation();
                    }
                    catch (Exception a)
                    {
                        LabelError.Text = (" Error getting performance counter.\n" + a.Message);
                        LabelError.Attributes.Add("class", "TextRedBold");

                        LabelError.Visible = true;
                        ImageError.Visible = false;
                        unit_aspnetFunctions.UndoImpersonation();
                    }

                    //Get Server total memory
                    try
                    {
                        ObjectQuery MemoryQuery = new ObjectQuery(@"Select TotalVisibleMemorySize,FreePhysicalMemory,LastBootUpTime from Win32_OperatingSystem");
                        ManagementObjectSearcher MemorySearch = new ManagementObjectSearcher(MemoryQuery);

                        // Keeps only the host part of the server name in lower case: "srv1.lan"
                        // becomes "srv1". When that matches the local machine, the searcher keeps
                        // its default local scope and default credentials.
                        string root = Session["Server"].ToString().ToLower().Trim();

                        if (root.Contains("."))
                        {
                            root = root.Substring(0, root.IndexOf("."));
                        }

                        if (root != Environment.MachineName.ToLower())
                        {
                            MemorySearch.Scope.Path.Server = Session["Server"].ToString();
                            //impersonate the user to get the WMI information
                            ImpersonateWMISearch(MemorySearch, Session["ImpersonatedServer"].ToString());
                        }

                        CheckTerminate();

                        foreach (ManagementObject ManQuery in MemorySearch.Get())
                        {
                            CheckTerminate();

                            // ManagementDateTimeConverter turns the DMTF-format WMI timestamp into
                            // a local DateTime.
                            TextBoxSystemStarted.Text = ManagementDateTimeConverter.ToDateTime(ManQuery["LastBootUpTime"].ToString()).ToString();

                            // Both properties are in kilobytes and are reduced to megabytes with
                            // long division. For example, 16,777,216 and 4,194,304 give 16384 and
                            // 4096, so 12288 is in use, which is 75%. That shows "75.0%" in the
                            // bar without red, and the total box reads "16384.0 Mbyte".
                            Value = (long.Parse(ManQuery["TotalVisibleMemorySize"].ToString()) / 1024); // Obtiene Memoria del servidor en Mbytes
                            FreeSpace = (long.Parse(ManQuery["FreePhysicalMemory"].ToString()) / 1024);

                            Single TotalInUse = (Int32)Value - (Int32)FreeSpace;

                            try
                            {
                                Usage = TotalInUse / Value * 100;
                            }
                            catch { Usage = 0; }

                            // A negative result, which happens when free memory exceeds the total,
                            // is clamped to 0.
                            if (Usage < 0)
                            {
                                Usage = 0;
                            }

                            if (Usage > 50)
                            {
                                TableMemoryUsage.Rows[0].Cells[1].Text = string.Empty;
                                if (Usage > 90)
                                {
                                    TableMemoryUsage.Rows[0].Cells[0].BackColor = System.Drawing.Color.Red;
                                    TableMemoryUsage.Rows[0].Cells[0].ForeColor = System.Drawing.Color.White;
                                }
                                TableMemoryUsage.Rows[0].Cells[0].Text = Usage.ToString("0.0") + '%';
                            }
                            else
                            {
                                TableMemoryUsage.Rows[0].Cells[0].Text = string.Empty;
                                TableMemoryUsage.Rows[0].Cells[1].Text = Usage.ToString("0.0") + '%';
                                TableMemoryUsage.Rows[0].Cells[1].BackColor = TextBoxDescription.BackColor;
                                TableMemoryUsage.Rows[0].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                            }

                            if (Usage <= 0.5)
                            {
                                Usage = 0.5;
                            }
                            TableMemoryUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');

                            TextBoxTotalMemory.Text = Value.ToString("0.0") + " Mbyte";

                        }

                        unit_aspnetFunctions.UndoImpersonation();
                    }
                    catch (System.Exception a)
                    {
                        LabelError.Text = ("Error getting WMI information\n" + a.Message);
                        LabelError.Attributes.Add("class", "TextRedBold");

                        LabelError.Visible = true;
                        ImageError.Visible = false;
                        unit_aspnetFunctions.UndoImpersonation();
                    }
                }
                else
                {
                    // Successful identify: every figure is read through WS-Management. Each query
                    // is enumerated twice and only the second set of rows is parsed, because
                    // formatted performance classes derive their values from successive samples.
                    List<string> result = null;
                    string mySQLQueryString = @"select PercentProcessorTime from Win32_PerfFormattedData_PerfOS_Processor where Name = '_Total'";
                    string Server = Session["Server"].ToString();

                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                    System.Threading.Thread.Sleep(50);
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());

                    // double.Parse uses the current culture on the extracted text. result[0]
                    // assumes the query returned at least one row.
                    Usage = double.Parse(WSManClient.ExtractBetween(result[0], @"""PercentProcessorTime"" = ").ToString());
                    // This width and the text set just after it are provisional; both are
                    // overwritten by the threshold logic below.
                    TableCPUUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString(CultureInfo.InvariantCulture));

                    System.Threading.Thread.Sleep(50);

                    TableCPUUsage.Rows[0].Cells[0].Text = Usage.ToString() + "%";

                    result.Clear();
                    CheckTerminate();

                    mySQLQueryString = @"select * from Win32_PerfRawData_PerfOS_System";
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                    System.Threading.Thread.Sleep(50);

                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                    // The raw System class supplies ProcessorQueueLength as an integer.
                    var CPUQLength = int.Parse(WSManClient.ExtractBetween(result[0], @"""ProcessorQueueLength"" = ").ToString());
                    TextBoxCPUQLength.Text = CPUQLength.ToString();

                    result.Clear();
                    CheckTerminate();

                    if (Usage > 50)
                    {
                        TableCPUUsage.Rows[0].Cells[1].Text = string.Empty;
                        TableCPUUsage.Rows[0].Cells[0].Text = Usage.ToString("0.0") + '%';
                        if (Usage > 90)
                        {
                            TableCPUUsage.Rows[0].Cells[0].BackColor = System.Drawing.Color.Red;
                            TableCPUUsage.Rows[0].Cells[0].ForeColor = System.Drawing.Color.White;
                        }
                    }
                    else
                    {
                        TableCPUUsage.Rows[0].Cells[0].Text = string.Empty;
                        TableCPUUsage.Rows[0].Cells[1].Text = Usage.ToString("0.0") + '%';

                        TableCPUUsage.Rows[0].Cells[1].BackColor = TextBoxDescription.BackColor;
                        TableCPUUsage.Rows[0].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                    }
                    if (Usage <= 0.5)
                    {
                        Usage = 0.5;
                    }
                    CheckTerminate();

                    TableCPUUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');

                    // Check and normalize queue length
                    // Normalize queue length vs processors number
                    if (TextBoxNrOfLogicalProcessors.Text != string.Empty)
                    {
                        // This division is integer division. For example, a queue of 9 on 4
                        // logical processors becomes 2, shown as "2.0", so a value must reach 5
                        // per processor or more before it turns red.
                        if (int.Parse(TextBoxNrOfLogicalProcessors.Text) > 1)
                        {
                            CPUQLength = CPUQLength / int.Parse(TextBoxNrOfLogicalProcessors.Text);
                        }
                    }

                    TextBoxCPUQLength.Text = CPUQLength.ToString("0.0");
                    if (CPUQLength > 4)
                    {
                        TextBoxCPUQLength.BackColor = System.Drawing.Color.Red;
                        TextBoxCPUQLength.ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        TextBoxCPUQLength.BackColor = TextBoxDescription.BackColor;
                        TextBoxCPUQLength.ForeColor = TextBoxDescription.ForeColor;
                    }

                    // The query already excludes _Total, and the loop still checks the name, so
                    // either filter alone keeps the total out of the tables.
                    mySQLQueryString = @"select PercentFreeSpace,FreeMegabytes,AvgDiskQueueLength,Name  from Win32_PerfFormattedData_PerfDisk_LogicalDisk where NOT(Name LIKE '_Total')";
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                    System.Threading.Thread.Sleep(50);
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());

                    foreach (string row in result)
                    {
                        string DeviceType = WSManClient.ExtractBetween(row, "\"Name\" = ").ToString();

                        if (DeviceType.ToLower() != "_total")
                        {
                            // Both values are parsed as integers. PercFreSpace receives
                            // AvgDiskQueueLength, which is what the queue-length table shows, with
                            // red above 5.
                            var StorageFreSpace = int.Parse(WSManClient.ExtractBetween(row, "\"FreeMegabytes\" = ").ToString());
                            var PercFreSpace = int.Parse(WSManClient.ExtractBetween(row, "\"AvgDiskQueueLength\" = ").ToString());

                            System.Web.UI.WebControls.TableRow NewRow = new System.Web.UI.WebControls.TableRow();

                            System.Web.UI.WebControls.TableCell Cell1 = new System.Web.UI.WebControls.TableCell();
                            System.Web.UI.WebControls.TableCell Cell2 = new System.Web.UI.WebControls.TableCell();

                            NewRow.Cells.Add(Cell1);
                            NewRow.Cells.Add(Cell2);

                            TableDiskQLength.Rows.Add(NewRow);

                            Cell1.Text = "Drive " + DeviceType.Trim();
                            Cell2.Text = PercFreSpace.ToString("0.0");
                            if (PercFreSpace > 5)
                            {
                                Cell2.BackColor = System.Drawing.Color.Red;
                                Cell2.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                Cell2.BackColor = TextBoxDescription.BackColor;
                                Cell2.ForeColor = TextBoxDescription.ForeColor;
                            }

                            // Space
                            NewRow = new System.Web.UI.WebControls.TableRow();

                            Cell1 = new System.Web.UI.WebControls.TableCell();
                            Cell2 = new System.Web.UI.WebControls.TableCell();

                            NewRow.Cells.Add(Cell1);
                            NewRow.Cells.Add(Cell2);

                            TableDiskSpace.Rows.Add(NewRow);

                            Cell1.Text = "Drive " + DeviceType.Trim();
                            // Integer division truncates: 20480 MB gives "20.00 Gbyte", but 1500
                            // MB gives "1.00 Gbyte". Values of 1024 or less are shown in MB, in
                            // red when under 500.
                            if (StorageFreSpace > 1024)
                            {
                                StorageFreSpace = StorageFreSpace / 1024;
                                Cell2.Text = StorageFreSpace.ToString("0.00") + " Gbyte";
                                Cell2.BackColor = TextBoxDescription.BackColor;
                                Cell2.ForeColor = TextBoxDescription.ForeColor;
                            }
                            else
                            {
                                Cell2.Text = StorageFreSpace.ToString("0.00") + " Mb";
                                if (StorageFreSpace < 500)
                                {
                                    Cell2.BackColor = System.Drawing.Color.Red;
                                    Cell2.ForeColor = System.Drawing.Color.White;
                                }
                            }

                            CheckTerminate();
                        }
                    }
                    result.Clear();
                    CheckTerminate();


                    // Get memory

                    mySQLQueryString = "Select TotalVisibleMemorySize,FreePhysicalMemory,LastBootUpTime from Win32_OperatingSystem";
                    // Memory and boot time come from the first row of Win32_OperatingSystem, with
                    // the same double enumeration as the other queries.
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                    System.Threading.Thread.Sleep(50);
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());

                    DateTime LastReboot = ManagementDateTimeConverter.ToDateTime(WSManClient.ExtractBetween(result[0], @"""LastBootUpTime"" = ").ToString());
                    TextBoxSystemStarted.Text = LastReboot.ToString();
                    // Kilobytes are converted to whole megabytes with truncating division before
                    // the percentage is worked out.
                    int totalMb = (int)(Int64.Parse(WSManClient.ExtractBetween(result[0], @"""TotalVisibleMemorySize"" = ").ToString()) / 1024);
                    int freeMb = (int)(Int64.Parse(WSManClient.ExtractBetween(result[0], @"""FreePhysicalMemory"" = ").ToString()) / 1024);
                    int inUseMb = totalMb - freeMb;

                    // Obtiene Memoria del servidor en Mbytes
                    try
                    {
                        // Integer arithmetic throughout. For example, a total of 16384 and 4096
                        // free give 12288 / 163 = 75. A total under 100 MB makes the divisor 0,
                        // which throws DivideByZeroException and is caught as a usage of 0.
                        Usage = inUseMb / (totalMb / 100);
                    }
                    catch { Usage = 0; }

                    if (Usage < 0)
                    {
                        Usage = 0;
                    }

                    if (Usage > 50)
                    {
                        TableMemoryUsage.Rows[0].Cells[1].Text = string.Empty;
                        if (Usage > 90)
                        {
                            TableMemoryUsage.Rows[0].Cells[0].BackColor = System.Drawing.Color.Red;
                            TableMemoryUsage.Rows[0].Cells[0].ForeColor = System.Drawing.Color.White;
                        }
                        TableMemoryUsage.Rows[0].Cells[0].Text = Usage.ToString("0.0") + '%';
                    }
                    else
                    {
                        TableMemoryUsage.Rows[0].Cells[0].Text = string.Empty;
                        TableMemoryUsage.Rows[0].Cells[1].Text = Usage.ToString("0.0") + '%';
                        TableMemoryUsage.Rows[0].Cells[1].BackColor = TextBoxDescription.BackColor;
                        TableMemoryUsage.Rows[0].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                    }

                    if (Usage <= 0.5)
                    {
                        Usage = 0.5;
                    }

                    TableMemoryUsage.Rows[0].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');

                    TextBoxTotalMemory.Text = totalMb.ToString("0.0") + " Mbyte";
                    result.Clear();

                    CheckTerminate();

                    // Para cada interface recupera la velocidad y el porcentaje de utilizacion

                    mySQLQueryString = @"Select Name,CurrentBandwidth,BytesTotalPerSec FROM Win32_PerfFormattedData_Tcpip_NetworkInterface";
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());
                    myWMIUtil.Enumerate(99, out result, mySQLQueryString, Server, TextBoxSystem.Text.Trim());

                    double BytesTotalPerSec = 0;

                    TextBoxNetworkSpeed.Text = string.Empty;
                    int RowIndex = 1;
                    foreach (string row in result)
                    {
                        WSManClient.ExtractBetween(row, "\"Name\" = ").ToString();
                        double InterfaceSpeed = double.Parse(WSManClient.ExtractBetween(row, @"""CurrentBandwidth"" = ").ToString());

                        double SpeedMbps = InterfaceSpeed / 1000 / 1000;

                        // This 0.9 threshold is compared with the raw CurrentBandwidth in bits per
                        // second, so any interface reporting a nonzero bandwidth gets a row.
                        // Loopback is not filtered by name in this branch.
                        if (InterfaceSpeed >= 0.9)
                        {
                            var BytesPerSec = double.Parse(WSManClient.ExtractBetween(row, @"""BytesTotalPerSec"" = ").ToString());
                            // For example, 12,500,000 bytes/s on a 1,000,000,000 bit/s link gives
                            // 0.1, a Usage of 10, and a speed line of "1000.0Mbps".
                            BytesTotalPerSec = 8 * BytesPerSec / InterfaceSpeed;

                            // Calcutate % Usage
                            Usage = BytesTotalPerSec * 100;

                            TextBoxNetworkSpeed.Text += SpeedMbps.ToString("0.0") + "Mbps" + Environment.NewLine;

                            // Rows are added the same way as in the counter path, copying the
                            // first row's cell 0 colours.
                            if (TableNetworkUsage.Rows.Count < RowIndex)
                            {
                                System.Web.UI.WebControls.TableRow NetworkRow = new System.Web.UI.WebControls.TableRow();

                                System.Web.UI.WebControls.TableCell NetworkCell1 = new System.Web.UI.WebControls.TableCell();
                                System.Web.UI.WebControls.TableCell NetworkCell2 = new System.Web.UI.WebControls.TableCell();

                                NetworkCell1.ForeColor = TableNetworkUsage.Rows[0].Cells[0].ForeColor;
                                NetworkCell1.BackColor = TableNetworkUsage.Rows[0].Cells[0].BackColor;

                                NetworkRow.Cells.Add(NetworkCell1);
                                NetworkRow.Cells.Add(NetworkCell2);

                                TableNetworkUsage.Rows.Add(NetworkRow);
                            }
                            TableNetworkUsage.Rows[RowIndex - 1].Cells[0].Width = new System.Web.UI.WebControls.Unit(Usage.ToString("0.0") + '%');
                            CheckTerminate();
                            if (Usage > 50)
                            {
                                TableNetworkUsage.Rows[RowIndex - 1].Cells[1].Text = string.Empty;
                                TableNetworkUsage.Rows[RowIndex - 1].Cells[0].Text = Usage.ToString("0.0") + '%';
                                if (Usage > 70)
                                {
                                    TableNetworkUsage.Rows[RowIndex - 1].Cells[0].BackColor = System.Drawing.Color.Red;
                                    TableNetworkUsage.Rows[RowIndex - 1].Cells[0].ForeColor = System.Drawing.Color.White;
                                }
                            }
                            else
                            {
                                TableNetworkUsage.Rows[RowIndex - 1].Cells[1].BackColor = TextBoxDescription.BackColor;
                                TableNetworkUsage.Rows[RowIndex - 1].Cells[1].ForeColor = TextBoxDescription.ForeColor;
                                TableNetworkUsage.Rows[RowIndex - 1].Cells[0].Text = string.Empty;
                                TableNetworkUsage.Rows[RowIndex - 1].Cells[1].Text = Usage.ToString("0.0") + '%';
                            }

                            TextBoxNetworkSpeed.Rows = RowIndex;

                            RowIndex++;
                            CheckTerminate();
                        }

                    }

                    result.Clear();
                    CheckTerminate();
                    // Ends impersonation after the WS-Management path finishes normally.
                    unit_aspnetFunctions.UndoImpersonation();
                }
            }
            catch (System.Exception a)
            {
                LabelError.Text = ("There is not rigths to connect to the server, please verify the user shares and hardware specifications:\n" + a.Message);
                LabelError.Attributes.Add("class", "TextRedBold");
                LabelError.Visible = true;
                ImageError.Visible = false;
                unit_aspnetFunctions.UndoImpersonation();
            }
            finally
            {
                // The client exists only on the non-VMware paths; it is disposed here whether they
                // finish, return early or throw.
                if (myWMIUtil != null)
                {
                    myWMIUtil.Dispose();
                }
            }
            // Clears the busy flag after a normal finish. The early returns skip this line, but
            // each of them sets the flag itself before returning.
            Session.Add("AutoRefresh", ("false"));
        }

        /// <summary>
        /// Unchecks auto refresh and disables the timer; it leaves Session["AutoRefresh"]
        /// unchanged, so callers that need the flag cleared set it themselves.
        /// </summary>
        private void StopTimer()
        {
            CheckBoxAutoRefresh.Checked = false;
            Timer.Enabled = false;
        }

        /// <summary>
        /// Attaches Page_Load only at run time. Outside design mode base.OnInit runs as well, so
        /// the Init event and its handlers still fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (!DesignMode)
            {
                InitializeComponent();
                base.OnInit(e);
            }
        }

        /// <summary>
        /// Runs GetInformation only when auto refresh is checked and the busy flag is not "true".
        /// It sets the flag first so a timer tick that overlaps a running refresh is refused, and
        /// GetInformation clears it when done. A manual click with auto refresh unchecked lands in
        /// the refusal branch.
        /// </summary>
        protected void ButtonRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                LabelError.Text = "Updating Info...";
                LabelError.Attributes.Add("class", "TextBlackBold");
                LabelError.Visible = true;
                ImageError.Visible = true;
                //At this point the Auto refresh is checked then refresh
                if ((CheckBoxAutoRefresh.Checked == true) && (Session["AutoRefresh"].ToString() != "true"))
                {
                    // Set flag to avoid handle concurrent threads from the timer
                    Session.Add("AutoRefresh", ("true"));
                    GetInformation();      //Executes the refresh process
                }
                else
                {
                    LabelError.Text = "The Refresh has been aborted: possible concurrent request";
                    LabelError.Attributes.Add("class", "TextRedBold");
                    LabelError.Visible = true;
                    ImageError.Visible = true;
                    CheckBoxAutoRefresh.Checked = false;
                    Session.Add("AutoRefresh", ("false"));
                }
            }
            catch (System.Exception)
            {
                // On an exception auto refresh stays checked and the flag is cleared, so the next
                // timer tick tries again.
                LabelError.Text = ("Error on refresh session ");
                LabelError.Attributes.Add("class", "TextBlackBold");
                LabelError.Visible = true;
                ImageError.Visible = true;
                CheckBoxAutoRefresh.Checked = true;
                Session.Add("AutoRefresh", ("false"));
            }
        }
        /// <summary>
        /// Stops the timer, clears the busy flag and ends the response once the browser has
        /// disconnected. Response.End aborts the request by throwing, so callers placed between
        /// slow remote reads do not continue after it.
        /// </summary>
        protected void CheckTerminate()
        {
            if (Response.IsClientConnected == false)
            {
                //This check is here bacause if the browser is close and the application
                //is in a WMI Enumerator recorder without terminate still taking resources
                CheckBoxAutoRefresh.Checked = false;
                Timer.Enabled = false;
                Session.Add("AutoRefresh", ("false"));
                Response.End();
            }
        }
        /// <summary>
        /// Stops auto refresh and opens ManageComputers.aspx in a new window through a startup
        /// script. The query string carries the server, the impersonated server, the user, the
        /// session password encrypted with RijndaelCipher, and the asset URI. The Internet Explorer
        /// branch adds an empty ParentForm parameter; otherwise the two scripts are the same.
        /// </summary>
        protected void ButtonManageComputer_Click(object sender, System.EventArgs e)
        {
            StopTimer();
            string AssetAdminLink = Session["ImpersonatedPassword"].ToString();
            RijndaelCipher cipher = new RijndaelCipher();
            AssetAdminLink = cipher.Encrypt(AssetAdminLink);

            StringBuilder MyLINK = new StringBuilder();

            if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IEXPLORE")
            {
                MyLINK.Append(Environment.NewLine + "window.open('" + Environment.NewLine);
                MyLINK.Append("ManageComputers.aspx?Server=" + Environment.NewLine);
                MyLINK.Append("&ParentForm=" + Environment.NewLine);
                MyLINK.Append("&Systemname=" + Session["Server"].ToString() + "&ImpersonatedServerName=" + Session["ImpersonatedServer"].ToString() + "&SystemUser=" + Session["ImpersonatedUser"].ToString() + "&SystemPassword=" + AssetAdminLink + "&AssetURI=" + Application["AssetUri"].ToString() + Environment.NewLine);
                MyLINK.Append("' ,'', 'status=yes, width=730, height=600, resizable=yes, menubar=no, scrollbars=yes' )" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
            }
            else
            {
                MyLINK.Append(Environment.NewLine + "window.open('" + Environment.NewLine);
                MyLINK.Append("ManageComputers.aspx?Server=" + Environment.NewLine);

                MyLINK.Append("&Systemname=" + Session["Server"].ToString() + "&ImpersonatedServerName=" + Session["ImpersonatedServer"].ToString() + "&SystemUser=" + Session["ImpersonatedUser"].ToString() + "&SystemPassword=" + AssetAdminLink + "&AssetURI=" + Application["AssetUri"].ToString() + Environment.NewLine);
                MyLINK.Append("' ,'', 'status=yes, width=730, height=600, resizable=yes, menubar=no, scrollbars=yes' )" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
            }
            ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", MyLINK.ToString());

            // Removes any value stored under MachineConnectionImpersonated.
            if (Session["MachineConnectionImpersonated"] != null)
            {
                Session.Remove("MachineConnectionImpersonated");
            }
        }
        /// <summary>
        /// Mirrors the checkbox onto the timer. Unchecking goes through StopTimer and hides the
        /// busy image, while checking shows "Auto Refresh Enable" with the busy image.
        /// </summary>
        protected void CheckBoxAutoRefresh_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!CheckBoxAutoRefresh.Checked)
            {
                StopTimer();
                LabelError.Visible = true;
                LabelError.Text = "Auto Refresh Disable";
                ImageError.Visible = false;
            }
            else
            {
                LabelError.Visible = true;
                LabelError.Text = "Auto Refresh Enable";
                LabelError.Attributes.Add("class", "TextBlackBold");
                ImageError.Visible = true;
            }
            Timer.Enabled = CheckBoxAutoRefresh.Checked;
        }
        /// <summary>
        /// Each tick resets the interval to 15000 ms, so every tick after the first is 15 seconds
        /// apart. When the logical processor count is still empty on a non-VMware system, the
        /// hardware details are collected first so the queue length can be normalised, and then a
        /// refresh runs.
        /// </summary>
        protected void Timer_Tick(object sender, System.EventArgs e)
        {
            Timer.Interval = 15000;
            if ((TextBoxNrOfLogicalProcessors.Text == String.Empty) && (!TextBoxOS.Text.ToLower(CultureInfo.InvariantCulture).Contains("vmware")))
            {
                ButtonCollectWMIINfo_Click(sender, e);
            }

            ButtonRefresh_Click(sender, e);
        }
        /// <summary>
        /// Turns auto refresh off and closes the browser window through a startup script.
        /// </summary>
        protected void ButtonClose_Click(object sender, System.EventArgs e)
        {
            Timer.Enabled = false;
            CheckBoxAutoRefresh.Checked = Timer.Enabled;
            ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", "window.close();");
        }

        /// <summary>
        /// Works like ButtonManageComputer_Click, opening the same page with a smaller fixed-size
        /// window and without the asset URI parameter.
        /// </summary>
        protected void ButtonRDP_Click(object sender, System.EventArgs e)
        {
            StopTimer();
            string AssetAdminLink = Session["ImpersonatedPassword"].ToString();
            RijndaelCipher cipher = new RijndaelCipher();
            AssetAdminLink = cipher.Encrypt(AssetAdminLink);

            StringBuilder MyLINK = new StringBuilder();

            if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IEXPLORE")
            {
                MyLINK.Append(Environment.NewLine + "window.open('" + Environment.NewLine);
                MyLINK.Append("ManageComputers.aspx?Server=" + Environment.NewLine);
                MyLINK.Append("&ParentForm=" + Environment.NewLine);
                MyLINK.Append("&Systemname=" + Session["Server"].ToString() + "&ImpersonatedServerName=" + Session["ImpersonatedServer"].ToString() + "&SystemUser=" + Session["ImpersonatedUser"].ToString() + "&SystemPassword=" + AssetAdminLink + Environment.NewLine);
                MyLINK.Append("','','status=no, width=590, height=300, resizable=no, menubar=no')" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
            }
            else
            {
                MyLINK.Append(Environment.NewLine + "window.open('" + Environment.NewLine);
                MyLINK.Append("ManageComputers.aspx?Server=" + Environment.NewLine);

                MyLINK.Append("&Systemname=" + Session["Server"].ToString() + "&ImpersonatedServerName=" + Session["ImpersonatedServer"].ToString() + "&SystemUser=" + Session["ImpersonatedUser"].ToString() + "&SystemPassword=" + AssetAdminLink + Environment.NewLine);
                MyLINK.Append("','','status=no, width=590, height=300, resizable=no, menubar=no')" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
                MyLINK.Append("" + Environment.NewLine);
            }
            ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", MyLINK.ToString());

            if (Session["MachineConnectionImpersonated"] != null)
            {
                Session.Remove("MachineConnectionImpersonated");
            }
        }

        protected void ButtonBMC_Click(object sender, System.EventArgs e)
        {
            string RealURL = "http://" + Application["RemoteKVMHost"].ToString() + Session["Server"].ToString();
            if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IEXPLORE")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", "window.open('" + RealURL + "','', 'status=yes, width=1190, height=990, resizable=no, menubar=no, scrollbars=yes',false)");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", "window.open('" + RealURL + "','', 'status=yes, width=1190, height=990, resizable=no, menubar=no, scrollbars=yes',false)");
            }
        }

        /// <summary>
        /// Saves the system name for the history page and navigates there. The Python flag is set
        /// to bool.FalseString, which is "False", so Page_Load's "TRUE" comparison does not
        /// redirect on later requests to this page.
        /// </summary>
        protected void ButtonHistory_Click(object sender, System.EventArgs e)
        {
            Session.Add("Systemname", TextBoxSystem.Text);
            Session.Add("Python", bool.FalseString);
            if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IEXPLORE")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", "window.location = 'webformdetailhistory.py';");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "ClientScript", "window.location = 'webformdetailhistory.py';");
            }

        }
    }
}
