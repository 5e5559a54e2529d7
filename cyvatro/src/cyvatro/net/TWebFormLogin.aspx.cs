/*
 * A login page that first checks the browser and sets up client scripts, then signs the user in
 * when the logon button is pressed. On load it fills the footer from two Application values and
 * picks one of two embedded scripts by browser, putting the request host and an Application value
 * into it. It also registers a configured stylesheet script on every request. On logon it
 * impersonates the entered account, looks the user up through DatabaseContext, copies identity and
 * record fields into Session, and rewrites the session role list. It then logs an event, undoes
 * the impersonation and redirects; each exit taken after impersonation succeeds calls
 * UndoImpersonation.
 */
using System;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using cyvatro.net;

namespace cyvatro.net
{
public class TWebFormLogin : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead HeadTag;
    protected System.Web.UI.HtmlControls.HtmlLink stylesheet;
    protected System.Web.UI.WebControls.Panel PanelFormLogon;
    protected System.Web.UI.WebControls.Label LabelTop;
    protected System.Web.UI.WebControls.Label LabelDomain;
    protected System.Web.UI.WebControls.TextBox TextBoxDomain;
    protected System.Web.UI.WebControls.Label LabelUsername;
    protected System.Web.UI.WebControls.TextBox TextBoxUsername;
    protected System.Web.UI.WebControls.Label LabelPassword;
    protected System.Web.UI.WebControls.TextBox TextBoxPassword;
    protected System.Web.UI.WebControls.Button ButtonLogon;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected HitWaitControl.HitWaitBox HitWaitBox;
    protected System.Web.UI.WebControls.Label LabelBottom;
    protected System.Web.UI.WebControls.LinkButton LinkButtonFireFoxHitWBx;
    protected System.Web.UI.WebControls.LinkButton LinkButtonChromeHitWBx;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected HitWaitControl.HitWaitBox HitWaitBox1;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.WebControls.Panel Panel3;

    private void InitializeComponent()
    {
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
    // Both Application entries must exist: the indexer yields null for a missing key, and ToString
    // on it throws before anything else on the page runs.
    LabelBottom.Text = Application[ResourceStrings.LookupString(2117539639)].ToString() + Environment.NewLine + Application[ResourceStrings.LookupString(2117566194)].ToString();
    // Upper-casing with the invariant culture keeps the comparisons below independent of the
    // server's culture.
    string BrowserType = Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture);
    // Every browser except the one matched name takes this branch; the matched browser takes the
    // version-checked branch below.
    if (BrowserType != ResourceStrings.LookupString(2117559627))
    {
        // The message is only written out and the method goes on, so the script below is still
        // registered for this browser.
        PageWriter.WriteResource(ResourceStrings.LookupString(2117597696) + Request.Browser.Browser.ToString() + ResourceStrings.LookupString(2117598182));
        // These are substring tests, so a name containing both looked-up strings shows both link
        // buttons; SetVisible's own browser test always passes inside this branch.
        if (BrowserType.Contains(ResourceStrings.LookupString(2117598015)))
        {
            SetVisible(LinkButtonChromeHitWBx, true);
        }
        if (BrowserType.Contains(ResourceStrings.LookupString(2117597962)))
        {
            SetVisible(LinkButtonFireFoxHitWBx, true);
        }
        // GetLeftPart(Authority) keeps only scheme, host and port, and JavaScriptStringEncode
        // escapes it before it goes into script text.
        string host = HttpUtility.JavaScriptStringEncode(Request.Url.GetLeftPart(UriPartial.Authority));
        string replaceJScriptIEbrowser = unit_aspnetFunctions.GetEmbeddedResource(ResourceStrings.LookupString(2117597956));
        // Replace swaps every occurrence of each placeholder, not just the first.
        replaceJScriptIEbrowser = replaceJScriptIEbrowser.Replace(ResourceStrings.LookupString(2117597437), host);
        replaceJScriptIEbrowser = replaceJScriptIEbrowser.Replace(ResourceStrings.LookupString(2117597385), Application[ResourceStrings.LookupString(2117539071)].ToString());
        ClientScript.RegisterStartupScript(GetType(), ResourceStrings.LookupString(2117597401), replaceJScriptIEbrowser);
    }
    else
    {
        // CurrentCulture can be read-only, so a clone is changed instead; the looked-up separator
        // then applies only to this parse.
        CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        culture.NumberFormat.CurrencyDecimalSeparator = ResourceStrings.LookupString(2117560664);
        // double.Parse throws if the version string is not numeric under these settings. A version
        // of 7 is below 8 and adds the message; 11 passes with no message.
        double d = double.Parse(Request.Browser.Version, NumberStyles.Any, culture);
        if (d < 8)
        {
            PageWriter.WriteResource(ResourceStrings.LookupString(2117597696) + Request.Browser.Browser.ToString() + ResourceStrings.LookupString(2117563320) + d.ToString() + ResourceStrings.LookupString(2117597355));
        }
        string host = HttpUtility.JavaScriptStringEncode(Request.Url.GetLeftPart(UriPartial.Authority));
        string replaceJScriptIEbrowser = unit_aspnetFunctions.GetEmbeddedResource(ResourceStrings.LookupString(2117597255));
        replaceJScriptIEbrowser = replaceJScriptIEbrowser.Replace(ResourceStrings.LookupString(2117597437), host);
        replaceJScriptIEbrowser = replaceJScriptIEbrowser.Replace(ResourceStrings.LookupString(2117597385), Application[ResourceStrings.LookupString(2117539071)].ToString());
        ClientScript.RegisterStartupScript(GetType(), ResourceStrings.LookupString(2117597401), replaceJScriptIEbrowser);
    }

    StringBuilder idScreenStyle = new StringBuilder();
    // ChangeStyleSheet fills the builder through the ref parameter, using the named application
    // setting.
    unit_aspnetFunctions.ChangeStyleSheet(ref idScreenStyle, unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117565731)));
    ClientScript.RegisterStartupScript(GetType(), ResourceStrings.LookupString(2117565746), idScreenStyle.ToString());
    // The component script is registered only on the first request, not on postbacks.
    if (!IsPostBack)
    {
        RegisterComponentScript(ResourceStrings.LookupString(2117597223));
        }
    }

    /// <summary>
    /// The startup key is checked first, so repeated calls during one request register the script
    /// once; the component name sits between two looked-up strings.
    /// </summary>
    private void RegisterComponentScript(string ComponentName)
    {
        if (!ClientScript.IsStartupScriptRegistered(ResourceStrings.LookupString(2117558063)))
        {
            ClientScript.RegisterStartupScript(GetType(), ResourceStrings.LookupString(2117558063), ResourceStrings.LookupString(2117558072) + ComponentName + ResourceStrings.LookupString(2117558032));
    }
    }

    /// <summary>
    /// Visible and Enabled are set together, so a hidden button is also disabled. For the one
    /// excluded browser name nothing is changed.
    /// </summary>
    public void SetVisible(WebControl Control, bool Visible)
    {
        if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) != ResourceStrings.LookupString(2117559627))
        {
            Control.Visible = Visible;
            Control.Enabled = Visible;
        }
    }

    protected void LinkButtonFireFoxHitWBx_Click(object sender, EventArgs e)
    {
        Response.Redirect(ResourceStrings.LookupString(2117597195));
    }
    #region Web Form Designer generated code
    /// <summary>
    /// In design mode neither InitializeComponent nor base.OnInit runs, so the Init event is not
    /// raised; at run time InitializeComponent runs first.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
// CODEGEN: This call is required by the ASP.NET Web Form Designer.
        if (!DesignMode)
        {
            InitializeComponent();
            base.OnInit(e);
        }
    }

    protected void TextBoxDomain_Init(object sender, EventArgs e)
    {
    }
    #endregion
    protected void ButtonLogon_Click(Object sender, EventArgs e)
    {
    string userRole = string.Empty;
    string roleNames = string.Empty;
    string replacedRoleNames = string.Empty;
    // Failed validators end the handler quietly and leave any validator messages to the page.
    if (!Page.IsValid) return;

    // A failed impersonation returns before any database work, so there is nothing to undo or
    // close.
    if (!unit_aspnetFunctions.ImpersonateUser(TextBoxDomain.Text, TextBoxUsername.Text, TextBoxPassword.Text))
    {
        PageWriter.WriteResource(ResourceStrings.LookupString(2117597687));
        return;
    }
    DatabaseContext myconnector = new DatabaseContext(Application[ResourceStrings.LookupString(2117565061)].ToString());
    if (TextBoxDomain.Text != string.Empty)
    {
        myconnector.SelectUSER.Parameters[ResourceStrings.LookupString(2117544691)].Value = TextBoxDomain.Text + '\\' + TextBoxUsername.Text;
    }
    else
    {
        myconnector.SelectUSER.Parameters[ResourceStrings.LookupString(2117544691)].Value = TextBoxUsername.Text;
    }

    // The connection is opened while the impersonation is still active.
    myconnector.cnUSERLOGON.Open(); // conexion a la base de datos.
    SqlDataReader dr;
        dr = myconnector.SelectUSER.ExecuteReader();
        if (!dr.HasRows)
        {
            PageWriter.WriteResource(ResourceStrings.LookupString(2117597581));
            unit_aspnetFunctions.UndoImpersonation();
            myconnector.cnUSERLOGON.Close();
            myconnector.Dispose();
            return;
        }
        // Only the first row is read, even if the query returns more.
        dr.Read();

        Session.Add(ResourceStrings.LookupString(2117565822), ResourceStrings.LookupString(2117561746));
        // Domain and username are stored in lower case; the password is stored exactly as typed.
        Session.Add(ResourceStrings.LookupString(2117562367), TextBoxDomain.Text.ToLower(CultureInfo.InvariantCulture));
        Session.Add(ResourceStrings.LookupString(2117561885), TextBoxUsername.Text.ToLower(CultureInfo.InvariantCulture));
        Session.Add(ResourceStrings.LookupString(2117562350), TextBoxPassword.Text);
        
        // The same looked-up string serves as both the session key and the column name.
        Session.Add(ResourceStrings.LookupString(2117566114), dr[ResourceStrings.LookupString(2117566114)].ToString());
        Session.Add(ResourceStrings.LookupString(2117597509), dr[ResourceStrings.LookupString(2117597483)].ToString());
        Session.Add(ResourceStrings.LookupString(2117597477), dr[ResourceStrings.LookupString(2117597449)].ToString());
        // The stored time is thirty minutes before now, as a string in the current culture's
        // format.
        Session.Add(ResourceStrings.LookupString(2117597464), DateTime.Now.AddMinutes(-30).ToString());
        // The value is a boxed char, not a string.
        Session.Add(ResourceStrings.LookupString(2117596911), '3');
        Session.Add(ResourceStrings.LookupString(2117596921), ResourceStrings.LookupString(2117596875));
        Session.Add(ResourceStrings.LookupString(2117596864), ResourceStrings.LookupString(2117596885));

        // ToString throws if this session entry is absent. A '*' anywhere in the list leaves the
        // entry unchanged.
        roleNames = Session[ResourceStrings.LookupString(2117596845)].ToString();
        if (roleNames.IndexOf('*') == -1)
        {
        // int.Parse throws on a non-integer field. Values 1 and 2 each choose a role string; any
        // other value leaves userRole empty.
        if (int.Parse(Session[ResourceStrings.LookupString(2117597477)].ToString()) == 1)
        {
            userRole = ResourceStrings.LookupString(2117564712);
        }
        if (int.Parse(Session[ResourceStrings.LookupString(2117597477)].ToString()) == 2)
        {
            userRole = ResourceStrings.LookupString(2117596851);
        }
        // Each comma-separated item has only double quotes trimmed. For an item like ` "b"` only
        // the trailing quote goes, leaving ` "b`, because the leading space blocks the front
        // quote.
        string[] rolesList = roleNames.Split(',');
        int i = 0;
        foreach( string s in rolesList)
        {
            // The first item gets a prefix that depends on the role, and later items are appended
            // after a joining string. Every item ends with a single quote.
            if (i==0)
            {
                if (userRole==ResourceStrings.LookupString(2117564712))
                {
                    replacedRoleNames = ResourceStrings.LookupString(2117596800) + userRole + ResourceStrings.LookupString(2117596797) + s.Trim('"') + '\'';
                }
                else
                {
                    replacedRoleNames = ' ' + userRole + ResourceStrings.LookupString(2117596797) + s.Trim('"') + '\'';
                }
            }
            else
            {
                replacedRoleNames = replacedRoleNames + ResourceStrings.LookupString(2117596788) + userRole + ResourceStrings.LookupString(2117596797) + s.Trim('"') + '\'';
            }
            i++;
        }
        // Session.Add overwrites the existing entry with the rewritten list.
        Session.Add(ResourceStrings.LookupString(2117596845), replacedRoleNames);
        }
    // The report is built after the username was put in Session, so it includes the username line.
    StringBuilder messageLog = BuildDiagnosticsReport();
    messageLog.Append('\n');
    messageLog.Append(string.Format(ResourceStrings.LookupString(2117596737), TextBoxDomain.Text + '\\' + TextBoxUsername.Text));
    unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538955), messageLog.ToString(), EventLogEntryType.Information, 0);
    // The event is written before UndoImpersonation, so it is written under the impersonated
    // identity.
    unit_aspnetFunctions.UndoImpersonation();
    Session.Add(ResourceStrings.LookupString(2117562257), ResourceStrings.LookupString(2117562224));
    myconnector.cnUSERLOGON.Close();
    myconnector.cnUSERLOGON.Dispose();
    myconnector.Dispose();
    // Response.Redirect(string) ends the response. The session entries added above remain for
    // later requests.
    Response.Redirect(ResourceStrings.LookupString(2117597759));
    }
    /// <summary>
    /// The report starts with the same two Application values as the footer, then adds the client
    /// host name and address and, when present, the session username. Failures in either block are
    /// swallowed, so a partial report is still returned.
    /// </summary>
    internal StringBuilder BuildDiagnosticsReport()
    {
        string hostAddress = null;
        string hostName = null;

        StringBuilder messageLog = new StringBuilder();
        messageLog.Append(Application[ResourceStrings.LookupString(2117539639)].ToString() + Environment.NewLine + Application[ResourceStrings.LookupString(2117566194)].ToString()); messageLog.Append('\n');
        if (Request != null)
        {
            try
            {
                hostAddress = Request.UserHostAddress;
                hostName = Request.UserHostName;

                messageLog.Append(string.Format(ResourceStrings.LookupString(2117538519), hostName)); messageLog.Append('\n');
                messageLog.Append(string.Format(ResourceStrings.LookupString(2117538493), hostAddress)); messageLog.Append('\n');
            }
            catch { }
        }
        if (Session != null)
        {
            try
            {
                if (Session[ResourceStrings.LookupString(2117561885)] != null)
                {
                    messageLog.Append(string.Format(ResourceStrings.LookupString(2117538433), Session[ResourceStrings.LookupString(2117561885)].ToString()));
                    messageLog.Append('\n');
                }
            }
            catch { }
        }
        return messageLog;
    }
    /// <summary>
    /// Redirects to a fixed looked-up target, in the same way as the other link button's handler.
    /// </summary>
    protected void LinkButtonChromeHitWBx_Click(object sender, EventArgs e)
    {
        Response.Redirect(ResourceStrings.LookupString(2117596708));
    }
}
}
