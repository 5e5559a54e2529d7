using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.NetworkInformation;

namespace cyvatro.net
{
    public class TWebFormError : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label LabelException;
        protected System.Web.UI.WebControls.Label LabelApplication;
        protected System.Web.UI.WebControls.Label LabelEMail;
        protected System.Web.UI.WebControls.Label LabelHeader;
        protected System.Web.UI.WebControls.Label LabelMessageText;
        protected System.Web.UI.WebControls.Label LabelTargetSite;
        protected System.Web.UI.WebControls.Button ButtonRestart;

        private void InitializeComponent()
        {
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The error is only read on the first request; on a postback from the restart button
            // the labels keep their text through view state.
            if (!Page.IsPostBack)
            {
                Exception objErr;
                StringBuilder sb = new StringBuilder();
                //Changing Stylesheet according to application setting
                unit_aspnetFunctions.ChangeStyleSheet(ref sb, unit_aspnetFunctions.GetApplicationSetting("SelctedCSS"));
                ClientScript.RegisterStartupScript(this.GetType(), "changeCSS", sb.ToString());

                // The title is the part of Application["Version"] before its first comma. That
                // value must contain a comma, or Substring receives -1 and throws.
                Response.Write("<html><head><title>" + Application["Version"].ToString().Substring(0, Application["Version"].ToString().IndexOf(',')) + "</title></head><body>");
                //Retrieve last error
                objErr = HttpContext.Current.Error;
                LabelException.Text = "Exception: " + objErr.Message;
                LabelApplication.Text = Application["Version"].ToString() + Environment.NewLine + Application["copyright"].ToString();
                LabelTargetSite.Text = "Location: " + objErr.TargetSite.ToString();

                // Without an inner exception the reason label keeps its markup text.
                if (!(objErr.InnerException == null))
                    LabelMessageText.Text = "Possible Reason: " + objErr.InnerException.Message;
            }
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

        protected void ButtonRestart_Click(object sender, System.EventArgs e)
        {
            // Session.Abandon ends the session when this request completes, so the redirected
            // request to index.aspx starts with a new session.
            Session.Clear();
            Session.RemoveAll();
            Session.Abandon();
            Response.Redirect("index.aspx");
        }
    }
}
