/*
 * Lets users whose session group is not "LIMITED" view and change the global monitoring settings.
 * Every request checks the group and registers the stylesheet script. The first load reads a
 * single settings row into the text boxes and keeps the stored password value in
 * Session["AlternatePwd"]. ButtonUpdate_Click writes the boxes back through the parameters of
 * obj.cw, and reuses that session value when the password box is left empty. For that reason, the
 * first load must have run in the same session before an update.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    public class TWebFormGlobalSettings : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Panel Panel4;
        protected System.Web.UI.WebControls.Panel Panel5;
        protected System.Web.UI.WebControls.Panel Panel6;
        protected System.Web.UI.WebControls.Panel Panel7;
        protected System.Web.UI.WebControls.Panel Panel8;
        protected System.Web.UI.WebControls.Panel Panel9;
        protected System.Web.UI.WebControls.Panel Panel10;
        protected System.Web.UI.WebControls.Panel Panel11;
        protected System.Web.UI.WebControls.Panel Panel12;
        protected System.Web.UI.WebControls.Panel Panel13;
        protected System.Web.UI.WebControls.Panel Panel14;
        protected System.Web.UI.WebControls.Panel Panel15;
        protected System.Web.UI.WebControls.Panel Panel16;
        protected System.Web.UI.WebControls.Panel Panel17;
        protected System.Web.UI.WebControls.Panel Panel18;
        protected System.Web.UI.WebControls.Panel Panel19;
        protected System.Web.UI.WebControls.Panel Panel20;
        protected System.Web.UI.WebControls.Panel Panel21;
        protected System.Web.UI.WebControls.Panel Panel22;
        protected WebUserControlMainTop UserControl1;
        protected System.Web.UI.WebControls.Button ButtonUpdate;
        protected System.Web.UI.WebControls.Button ButtonBack;
        protected System.Web.UI.WebControls.Panel PanelSettings;
        protected System.Web.UI.WebControls.Label LabelScanInterval;
        protected System.Web.UI.WebControls.Label LabelSeconds;
        protected System.Web.UI.WebControls.Label LabelMiliseconds;
        protected System.Web.UI.WebControls.Label LabelScanTimeOut;
        protected System.Web.UI.WebControls.Label LabelFirewall;
        protected System.Web.UI.WebControls.Label LabelFirewallPort;
        protected System.Web.UI.WebControls.Label LabelLogFileSearchPattern;
        protected System.Web.UI.WebControls.TextBox TextBoxScanInterval;
        protected System.Web.UI.WebControls.TextBox TextBoxScanTimeout;
        protected System.Web.UI.WebControls.TextBox TextBoxFirewall;
        protected System.Web.UI.WebControls.TextBox TextBoxFirewallPort;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorScanInterval;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorScanTimeout;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorFirewallPort;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorFirewall;
        protected System.Web.UI.WebControls.TextBox TextBoxLogFileSearchPattern;
        protected System.Web.UI.WebControls.Label LabelHttpThreshold;
        protected System.Web.UI.WebControls.TextBox TextBoxHttpThreshold;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorHTTPThreshold;
        protected System.Web.UI.WebControls.Label LabelLogFileIgnorePattern;
        protected System.Web.UI.WebControls.TextBox TextBoxLogFileIgnorePattern;
        protected System.Web.UI.WebControls.Label LabelUsername;
        protected System.Web.UI.WebControls.Label LabelAlternateCredentials;
        protected System.Web.UI.WebControls.TextBox TextBoxUsername;
        protected System.Web.UI.WebControls.Label LabelPassword;
        protected System.Web.UI.WebControls.TextBox TextBoxPassword;
        protected System.Web.UI.WebControls.Label LabelDiskspaceThreshold;
        protected System.Web.UI.WebControls.TextBox TextBoxDSThreshold;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.Panel PanelLicenseInfo;
        protected System.Web.UI.WebControls.Label LabelLicensedTo;
        protected System.Web.UI.WebControls.TextBox TextBoxLicensedTo;
        protected System.Web.UI.WebControls.Label LabelComputerName;
        protected System.Web.UI.WebControls.TextBox TextBoxComputerName;
        protected System.Web.UI.WebControls.Label LabelNumberOfServer;
        protected System.Web.UI.WebControls.TextBox TextBoxNumberofServer;
        protected System.Web.UI.WebControls.Label LabelModules;
        protected System.Web.UI.WebControls.TextBox TextBoxModules;
        protected System.Web.UI.WebControls.Label LabelExpiration;
        protected System.Web.UI.WebControls.TextBox TextBoxExpiration;
        protected System.Web.UI.WebControls.Label LabelModule;
        protected HitWaitControl.HitWaitBox HitWaitBox1;

        private void InitializeComponent()
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing group, or the value "LIMITED" in any letter case, sends the user to
            // WebFormNoRights.aspx; Response.Redirect(string) ends the response, so nothing below
            // runs for them.
            if (Session["Group"] == null || Session["Group"].ToString().ToUpper(CultureInfo.InvariantCulture) == "LIMITED")
            {
                Response.Redirect("WebFormNoRights.aspx");
            }

            // The stylesheet script is registered on every request, postbacks included, because
            // startup scripts are not kept between requests.
            StringBuilder sb = new StringBuilder();
            // chosing CSS file base on application settings
            unit_aspnetFunctions.ChangeStyleSheet(ref sb, unit_aspnetFunctions.GetApplicationSetting("SelctedCSS"));
            ClientScript.RegisterStartupScript(this.GetType(), "changeCSS", sb.ToString());

            if (!IsPostBack)
            {
                // An expiry in the past together with the no-cache headers keeps the browser from
                // showing a cached copy of the settings after they have changed.
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1d);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.AppendHeader("Pragma", "no-cache");

                // define variables
                DatabaseContext obj = new DatabaseContext(Application["SqlConnString"].ToString());
                // Calling Close before Open means Open is never called on obj.ce while it is still
                // open, whatever state DatabaseContext left it in.
                obj.ce.Close();
                obj.ce.Open();

                // Only the first row is used; if the query returns no row, Read returns false and
                // the column lookups below throw. CommandBehavior.CloseConnection ties closing the
                // reader to closing the connection.
                SqlDataReader MyDataReader = obj.cv.ExecuteReader(CommandBehavior.CloseConnection);

                MyDataReader.Read();

                // The interval box is filled from PortScanTimeout and the timeout box from
                // PortScanInterval. ButtonUpdate_Click maps them back the same crossed way, so the
                // values round-trip unchanged, and both places must be changed together.
                TextBoxScanInterval.Text = MyDataReader["PortScanTimeout"].ToString();
                TextBoxScanTimeout.Text = MyDataReader["PortScanInterval"].ToString();
                TextBoxFirewall.Text = MyDataReader["FirewallIPs"].ToString();
                TextBoxFirewallPort.Text = MyDataReader["FirewallListenPort"].ToString();
                TextBoxLicensedTo.Text = MyDataReader["LicensedTo"].ToString();
                TextBoxComputerName.Text = MyDataReader["ComputerName"].ToString();
                TextBoxNumberofServer.Text = MyDataReader["NumberOfServers"].ToString();
                TextBoxModules.Text = MyDataReader["Modules"].ToString();
                TextBoxExpiration.Text = MyDataReader["Expiration"].ToString();
                TextBoxLogFileSearchPattern.Text = MyDataReader["LogFileSearchPattern"].ToString();
                TextBoxLogFileIgnorePattern.Text = MyDataReader["LogFileIgnorePattern"].ToString();
                TextBoxHttpThreshold.Text = MyDataReader["HTTPErrorThreshold"].ToString();
                TextBoxUsername.Text = MyDataReader["Username"].ToString();
                // A TextBox in Password mode does not render its Text back to the browser. After
                // this load the box therefore arrives empty on postback unless the user types a
                // new password, and the stored value is kept in the session for that case.
                TextBoxPassword.Text = MyDataReader["Password"].ToString();
                TextBoxPassword.TextMode = TextBoxMode.Password;
                Session.Add("AlternatePwd", TextBoxPassword.Text);
                TextBoxDSThreshold.Text = MyDataReader["SecurityAbsenceThreshold"].ToString();

                obj.ce.Close();
            }
        }


        #region Web Form Designer generated code
        /// <summary>
        /// Returns a new, empty string-to-string dictionary on every call.
        /// </summary>
        protected Dictionary<string, string> CreateStringDictionary()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// InitializeComponent and the base OnInit both run only outside design mode.
        /// </summary>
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

        protected void ButtonUpdate_Click(object sender, System.EventArgs e)
        {
            // When a range or required-field validator fails, nothing is written to the database.
            if (Page.IsValid)
            {
                DatabaseContext obj = new DatabaseContext(Application["SqlConnString"].ToString());
                obj.ce.Close();
                obj.ce.Open();

                // The crossed mapping mirrors Page_Load: the timeout box feeds @PortScanInterval
                // and the interval box feeds @PortScanTimeout.
                obj.cw.Parameters["@PortScanInterval"].Value = TextBoxScanTimeout.Text;
                obj.cw.Parameters["@PortScanTimeout"].Value = TextBoxScanInterval.Text;
                obj.cw.Parameters["@FirewallIPs"].Value = TextBoxFirewall.Text;
                obj.cw.Parameters["@FirewallListenPort"].Value = TextBoxFirewallPort.Text;
                obj.cw.Parameters["@LogFileSearchPattern"].Value = TextBoxLogFileSearchPattern.Text;
                // Only the HTTP threshold is converted here, using double.Parse under the current
                // culture; the other values go to their parameters as text.
                obj.cw.Parameters["@HTTPErrorThreshold"].Value = double.Parse(TextBoxHttpThreshold.Text);
                obj.cw.Parameters["@LogFileIgnorePattern"].Value = TextBoxLogFileIgnorePattern.Text;
                obj.cw.Parameters["@Username"].Value = TextBoxUsername.Text;
                obj.cw.Parameters["@SecurityAbsenceThreshold"].Value = TextBoxDSThreshold.Text;

                if (TextBoxPassword.Text == String.Empty)
                {
                    // An empty box means "keep the current password": the value saved in
                    // Session["AlternatePwd"], either on first load or by an earlier save, is
                    // written back unchanged. If the session has lost that key, ToString on null
                    // throws.
                    obj.cw.Parameters["@Password"].Value = Session["AlternatePwd"].ToString();
                }
                else
                {
                    // A new password is encrypted before it is stored. The encrypted text also
                    // replaces the session copy, so later saves with an empty box keep it.
                    RijndaelCipher cipher = new RijndaelCipher();
                    string encryptedPassword = cipher.Encrypt(TextBoxPassword.Text);
                    obj.cw.Parameters["@Password"].Value = encryptedPassword;
                    Session.Add("AlternatePwd",encryptedPassword);
                }
                

                // Zero affected rows is reported through PageWriter.WriteResource; obj.ce is
                // closed in either case.
                if (obj.cw.ExecuteNonQuery() <= 0)
                {
                    PageWriter.WriteResource("Can't update settings");
                }
                obj.ce.Close();
            }
        }
#endregion

        /// <summary>
        /// Returns to WebFormMainSettings.aspx without saving anything typed on this page.
        /// </summary>
        protected void ButtonBack_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("WebFormMainSettings.aspx");
        }
    }
}
