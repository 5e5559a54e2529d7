/*
 * Adds or removes monitoring of one server for each checked module, using the check type id parsed
 * from each list item value. Both button handlers loop over the checked items, resolve the typed
 * name through DNS, build a DatabaseContext from the ConnStr application value and pass it to
 * ExecuteComand, which closes the connection afterwards. Database errors are not thrown to the
 * page: ExecuteComand stores them under the LastDatabaseErrorMessage session key, and each click
 * handler writes that message once after its loop and removes it.
 */
using System;
using System.Data;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Globalization;

namespace cyvatro.net {
  /// <summary>
  /// Setup page that adds or removes the server in TextBoxSystem for each checked module in
  /// CheckBoxListModules, whose item values are check type ids.
  /// </summary>
  public class WebFormWizard : System.Web.UI.Page {

    /// <summary>
    /// Check type ids compared with the parsed item values; 1 and 9 get the same stored procedure,
    /// while 3 takes a two-step path in AddSystemMonitoring.
    /// </summary>
    private const int NetLogonCheckType = 1;
    private const int PingCheckType = 9;
    private const int TnsPingType = 3;

    protected HtmlForm formWizard;
    protected WebUserControlMainTop UserControl1;
    protected Label LabelModule;
    protected Panel PanelMain;
    protected Label LabelSystem;
    protected TextBox TextBoxSystem;
    protected Button ButtonDelete;
    protected Button ButtonInsert;
    protected CheckBoxList CheckBoxListModules;
    protected HitWaitControl.HitWaitBox HitWaitBox1;
    
    protected void Page_Load(object sender, EventArgs e) {

      // The left side is upper-cased, so the comparison value is upper-case as well.
      // A missing CodeVersion session key throws.
      if (Session["CodeVersion"].ToString().ToUpper(CultureInfo.InvariantCulture)
          == "VLINK") {
        // Response.Redirect(string) ends the response, so the stylesheet code below runs only for
        // other code versions.
        Response.Redirect("WebFormVsLinkConfirm.aspx");
      }

      StringBuilder sb = new StringBuilder();

      // ChangeStyleSheet assigns a new builder through ref, so sb then holds only the link tag for
      // the StyleSheet setting.
      unit_aspnetFunctions.ChangeStyleSheet(ref sb,
                          unit_aspnetFunctions.GetApplicationSetting("StyleSheet"));

      // A second registration with the same type and key during one request is ignored.
      ClientScript.RegisterStartupScript(this.GetType(), "StyleSheet", sb.ToString());

      LabelModule.Text = "Setup Module";
    }
    /// <summary>
    /// Runs on every render, so the confirm hook is present after each postback; when DoConfirm()
    /// returns false in the browser, no postback happens and ButtonDelete_Click does not run.
    /// </summary>
    protected void ButtonDelete_PreRender(object sender, EventArgs e) {
      ((Button)sender).Attributes.Add("OnClick", "return(DoConfirm());");
    }
    /// <summary>
    /// int.Parse throws on a non-numeric item value, which stops the loop after earlier modules
    /// were already added; with nothing checked, nothing is written.
    /// </summary>
    protected void ButtonInsert_Click(object sender, EventArgs e) {

      ListItem li;

      // Acts on the checked items only.
      foreach (ListItem O in CheckBoxListModules.Items) {
        if (O.Selected) {
          li = O;
          AddSystemMonitoring(TextBoxSystem.Text, int.Parse(li.Value));
        }
      }

      // Session.Add replaces an existing value, so after several failing modules only the last
      // message is shown; removing it keeps it from showing again on the next click.
      if (Session["LastDatabaseErrorMessage"] != null) {
        PageWriter.WriteResource(Session["LastDatabaseErrorMessage"].ToString());
        Session.Remove("LastDatabaseErrorMessage");
      }
    }

    /// <summary>
    /// Deletes only the Machine rows linked to the M_Systems entry with this type and resolved
    /// name; the M_Systems row stays.
    /// </summary>
    private void DeleteSystemMonitoring(string SystemName, int TypeID) {
      SystemName = GetFQDN(SystemName);

      DatabaseContext OLICN = new DatabaseContext(Application["ConnStr"].ToString());
      OLICN.OpCode.CommandText =
          "DELETE FROM Machine WHERE SystemID IN " +
          "(SELECT Id_System FROM M_Systems WHERE CodeType=@P2 AND " +
          " SystemName=@P3 )";

      OLICN.OpCode.Parameters.AddWithValue("@P2", TypeID);
      OLICN.OpCode.Parameters.AddWithValue("@P3", SystemName);

      ExecuteComand(OLICN, "Delete");
    }

    /// <summary>
    /// Returns the host name DNS reports, so a short name can come back fully qualified; any lookup
    /// failure returns the input unchanged.
    /// </summary>
    public string GetFQDN(string System) {
      IPHostEntry dnsOrigen;
      try {
        dnsOrigen = Dns.GetHostEntry(System);
        return (dnsOrigen.HostName);
      }
      catch { }
      return (System);
    }

    /// <summary>
    /// First upserts the system row with OS and hardware details, then clears the parameters and
    /// prepares the per-type procedure, which ExecuteComand runs at the end.
    /// </summary>
    private void AddSystemMonitoring(string SystemName, int TypeID) {

      SystemName = GetFQDN(SystemName);

      DatabaseContext OLICN = new DatabaseContext(Application["ConnStr"].ToString());

      string s_HwVersion = string.Empty;
      string s_OSName = string.Empty;
      TWebFormModules.GetOSInfo(SystemName, out s_OSName, out s_HwVersion);

      OLICN.OpProcedure.CommandText = "AddOrUpdate_M_System";
      OLICN.OpProcedure.Parameters.Clear();
      OLICN.OpProcedure.Parameters.AddWithValue("@P3", SystemName);
      OLICN.OpProcedure.Parameters.AddWithValue("@P5", s_HwVersion);
      OLICN.OpProcedure.Parameters.AddWithValue("@P6", s_OSName);

      // The upsert runs only if the connection is closed at this point; the connection then stays
      // open, and ExecuteComand skips reopening it and closes it afterwards.
      if (OLICN.Conn.State == ConnectionState.Closed) {
        OLICN.Conn.Open();
        OLICN.OpProcedure.ExecuteNonQuery();
      }

      OLICN.OpProcedure.Parameters.Clear();

      if (TypeID == NetLogonCheckType) {
        OLICN.OpProcedure.CommandText = "MonitorSystemWaitRiseError";
        OLICN.OpProcedure.Parameters.AddWithValue("@P1", bool.TrueString);
        OLICN.OpProcedure.Parameters.AddWithValue("@P2", TypeID);
        OLICN.OpProcedure.Parameters.AddWithValue("@P3", SystemName);
      }

      if (TypeID == PingCheckType) {
        OLICN.OpProcedure.CommandText = "MonitorSystemWaitRiseError";
        OLICN.OpProcedure.Parameters.AddWithValue("@P1", bool.TrueString);
        OLICN.OpProcedure.Parameters.AddWithValue("@P2", TypeID);
        OLICN.OpProcedure.Parameters.AddWithValue("@P3", SystemName);
      }

      // For type 3 the procedure runs twice: first with @P6 "1", then, after ExecuteComand has
      // closed the connection, again with @P6 "0" at the end of the method.
      if (TypeID == TnsPingType) {
        OLICN.OpProcedure.CommandText = "AddOrUpdate_M_SqlConnMonitor";
        OLICN.OpProcedure.Parameters.AddWithValue("@P3", SystemName);
        OLICN.OpProcedure.Parameters.AddWithValue("@P1", bool.TrueString);
        OLICN.OpProcedure.Parameters.AddWithValue("@P2", TypeID);
        OLICN.OpProcedure.Parameters.AddWithValue("@P6", "1");
        OLICN.OpProcedure.Parameters.AddWithValue("@P7", DateTime.Now);

        ExecuteComand(OLICN, "AlersK");

        OLICN.OpProcedure.CommandText = "AddOrUpdate_M_SqlConnMonitor";
        // AddWithValue appends, so without clearing, the second call would carry duplicate
        // parameter names.
        OLICN.OpProcedure.Parameters.Clear();
        OLICN.OpProcedure.Parameters.AddWithValue("@P3", SystemName);
        OLICN.OpProcedure.Parameters.AddWithValue("@P1", bool.TrueString);
        OLICN.OpProcedure.Parameters.AddWithValue("@P2", TypeID);
        OLICN.OpProcedure.Parameters.AddWithValue("@P7", DateTime.Now);
        OLICN.OpProcedure.Parameters.AddWithValue("@P6", "0");
      }

      ExecuteComand(OLICN, "AlersK");
    }

    /// <summary>
    /// "alersk" in any letter case runs OpProcedure; any other name runs OpCode. Open sits outside
    /// the try, so a connection failure reaches the click handler, whereas execution errors are
    /// stored as operation::message.
    /// </summary>
    private void ExecuteComand(DatabaseContext pOLICN, string operation) {

      DatabaseContext OLICN = pOLICN;

      if (OLICN.Conn.State == ConnectionState.Closed) {
        pOLICN.Conn.Open();
      }

      try {

        if (operation.ToLower(CultureInfo.InvariantCulture) == "alersk") {
          if (pOLICN.OpProcedure.ExecuteNonQuery() < 1) {
            
          }
        }
        else if (pOLICN.OpCode.ExecuteNonQuery() < 1) {
          Session.Add("LastDatabaseErrorMessage", MESSAGES.RECORD_NOT_FOUND);
        }
      }
      catch (Exception E) {
        Session.Add("LastDatabaseErrorMessage",
                          operation + "::" + E.Message);
      }

      // Leaving the context closed lets a following ExecuteComand on the same context open it
      // again.
      pOLICN.Conn.Close();
    }
    protected void ButtonDelete_Click(object sender, EventArgs e) {
      ListItem li;

      foreach (ListItem O in CheckBoxListModules.Items) {
        if (O.Selected) {
          li = O;
          DeleteSystemMonitoring(TextBoxSystem.Text, int.Parse(li.Value));
        }
      }

      if (Session["LastDatabaseErrorMessage"] != null) {
        PageWriter.WriteResource(Session["LastDatabaseErrorMessage"].ToString());
        Session.Remove("LastDatabaseErrorMessage");
      }
    }
  }
}
