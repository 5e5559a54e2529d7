/*
 * A top navigation control that shows the application's product name and routes each menu command
 * to a page. DoClick parses the command name as a number and switches on it. Most module entries
 * require the session UserType to be exactly "Level III"; a denied click writes the no-permission
 * message instead of redirecting. Entries from 311 to 340 that act store a ModuleSetup session
 * value and then redirect to WebFormModuleConfigure.aspx. Several numbers are accepted but do
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;

namespace cyvatro.net {
  public class WebUserControlMainTop : System.Web.UI.UserControl {

    protected Label LabelProductName;
    protected LinkButton MonitorOption;
    protected LinkButton AvailabilityReport;
    protected LinkButton StorageCapacityPlanning;
    protected LinkButton ModuleATBatchjobs;
    protected LinkButton ModuleCluster;
    protected LinkButton ModuleDatabase;
    protected LinkButton ModuleDiskSpace;
    protected LinkButton ModuleDFS;
    protected LinkButton ModuleEventLog;
    protected LinkButton ModuleGlobalHealth;
    protected LinkButton ModuleHTTPContentCheck;
    protected LinkButton ModuleLogfiles;
    protected LinkButton ModuleNetLogonReplication;
    protected LinkButton ModulePing;
    protected LinkButton ModulePrintServers;
    protected LinkButton ModuleProcessChecker;
    protected LinkButton ModuleServicesDevices;
    protected LinkButton ModuleTaskScheduler;
    protected LinkButton ModuleTCPPortChecker;
    protected LinkButton ModuleTimeDifference;
    protected LinkButton ModuleTNSPing;
    protected LinkButton ModuleVMWareESX;
    protected LinkButton ModuleURLChecker;
    protected LinkButton GlobalSettingsOption;
    protected LinkButton AdministrativeNotesOption;
    protected LinkButton IgnoreListOption;
    protected LinkButton UserSettingsOption;
    protected LinkButton ServicesConfig;
    protected LinkButton LogoffOption;
    protected Panel PanelCenter;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e) {
      // If ProductName is missing from application state, ToString throws NullReferenceException;
      // for a name X the label reads " - X".
      LabelProductName.Text = " - " + Application["ProductName"].ToString();
    }

    /// <summary>
    /// In design mode neither InitializeComponent nor base.OnInit runs, so the Init event is not
    /// raised for the designer.
    /// </summary>
    protected override void OnInit(EventArgs e) {
      if (!DesignMode) {
        InitializeComponent();
        base.OnInit(e);
      }
    }

    /// <summary>
    /// CommandName must be an integer in invariant format, or FormatException is thrown; a number
    /// with no case, such as 7, falls through the switch and leaves the page as it is. Each
    /// Session["UserType"] read throws if the key is missing.
    /// </summary>
    public void DoClick(Object sender, CommandEventArgs e) {
      switch (int.Parse(e.CommandName, CultureInfo.InvariantCulture)) {
        case 1:
          Response.Redirect("WebFormMainMenu.aspx");
          break;

        case 2:
          // The non-short-circuit | evaluates both comparisons; either "Nivel I" or "Level III"
          // passes, matched exactly and case-sensitively.
          if (Session["UserType"].ToString() == "Nivel I"
              | Session["UserType"].ToString() == "Level III") {
            Response.Redirect("WebFormMonitorSetupNivelI.aspx");
          }
          else {
            MessageBoxUserLevel();
          }
          break;

        case 3:
          if (Session["UserType"].ToString() == "Nivel I"
              | Session["UserType"].ToString() == "Level III") {
            Response.Redirect("WebFormMonitorAvailabilityNivelI.aspx");
          }
          else {
            MessageBoxUserLevel();
          }
          break;

        // Cases 4 and 44 accept the command and do nothing, so the postback only re-renders the
        // current page.
        case 4:
          break;

        case 5:
          // Logoff: the script moves the top-level window to Close.aspx, the session is abandoned,
          // and Response.End stops page processing, so the browser gets the output written so far
          // instead of the rest of this page.
          Response.Write("<script language='Jscript'>top.location.href='../Close.aspx';</script>");
          this.Visible = false;
          Session.Abandon();
          Response.End();
          break;

        case 41:
          // Cases 41, 43, 45 and 46 open their module page only for Level III; any other user type
          // gets the permission message and stays on the page.
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Response.Redirect("WebFormModuleATBatchjobs.aspx");
          }
          break;

        case 42:
          // Unlike 41, this entry admits "Nivel 1" as well as "Level III", using the same exact
          // string comparison.
          if (Session["UserType"].ToString() == "Nivel 1"
              | Session["UserType"].ToString() == "Level III") {
            Response.Redirect("WebFormModuleATBatchjobsNivel1.aspx");
          }
          else {
            MessageBoxUserLevel();
          }
          break;

        case 43:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Response.Redirect("WebFormModuleCluster.aspx");
          }
          break;

        case 44:
          break;

        case 45:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Response.Redirect("WebFormModuleDatabase.aspx");
          }
          break;

        case 46:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Response.Redirect("WebFormModuleDiskSpace.aspx");
          }
          break;

        case 311:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            // Session.Add overwrites any earlier ModuleSetup value, so only the last chosen module
            // is in session when the configure page is requested; the redirect ends this request.
            Session.Add("ModuleSetup", "ModuleEventLogSystemsSetup");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 312:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleEventLogEventSetup");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 313:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleGlobalHealthSystems");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 314:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleGlobalHealthURLs");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        // Numbers 315 to 320 and 325 to 330 are accepted but take no action.
        case 315:
          break;

        case 316:
          break;

        case 317:
          break;

        case 318:
          break;

        case 319:
          break;

        case 320:
          break;

        case 321:
          // Same Level III gate and ModuleSetup handoff as case 311, here with the
          // ModuleProcessChecker value.
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleProcessChecker");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 322:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleServicesDevices");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 323:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleTaskScheduler");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 324:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleTCPPortChecker");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 325:
          break;

        case 326:
          break;

        case 327:
          break;

        case 328:
          break;

        case 329:
          break;

        case 330:
          break;

        case 331:
          // Cases 331 to 340 all follow this pattern, each storing its own ModuleSetup value
          // before the shared redirect.
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleHTTPContentCheck");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 332:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleLogfiles");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 333:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleNetLogonReplication");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 334:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModulePing");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 335:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModulePrintServers");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 336:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleTimeDifference");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 337:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleTNSPing");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 338:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleVMWareESX");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 339:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleDFS");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;

        case 340:
          if (Session["UserType"].ToString() != "Level III") {
            MessageBoxUserLevel();
          }
          else {
            Session.Add("ModuleSetup", "ModuleURLChecker");
            Response.Redirect("WebFormModuleConfigure.aspx");
          }
          break;
      }
    }

    /// <summary>
    /// OnInit calls this only outside design mode, so code added here will not run in the designer.
    /// </summary>
    private void InitializeComponent() {
    }

    /// <summary>
    /// Every gated entry uses this as its denial path; it writes NO_PERMISSIONS through
    /// PageWriter.WriteResource and does not redirect.
    /// </summary>
    void MessageBoxUserLevel() {
      PageWriter.WriteResource(MESSAGES.NO_PERMISSIONS);
    }

  }
}
