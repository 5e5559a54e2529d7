/*
 * Declares the contracts for a browser component in the HTTP plug-in. ICustomBrowser is disposable
 * and inherits the extension members (the certificate-warning flag, the Navigated event and a
 * URL-only Initialize). It adds navigation, history, sub-window and credential members. Script
 * execution, form-field access and Guacamole settings are separate interfaces that ICustomBrowser
 * does not inherit. Script and field access each come in a synchronous and a Task-based form.
 */
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminResources;
using PlugInHttp.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace PlugInHttp.Interfaces
{
    public interface ICustomBrowser : ICustomBrowserExtension, System.IDisposable
    {
        /// <summary>
        /// Because of the inherited extension, implementers carry two Initialize overloads: this
        /// one with connection, credential and HTTP properties, and the one taking only a URL.
        /// </summary>
        bool Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams,
             HttpConnectionProperties httpConnProps);
        void NavigateUrl(string url);
        void NavigateToString(string htmlContent);
        string GetCurrentUrl();
        bool CanGoForward { get; }
        void GoForward();
        bool CanGoBack { get; }
        void GoBack();
        Control BrowserControl { get; }
        List<IConnectionDocument> SubWindows { get; }
        void AuthenticateUsernamePwd(string username, string password);
        CloudAdminCommon.Interfaces.UrlChangedEventHandlerDelegate OnUrlChanged { get; set; }
        CloudAdminCommon.Interfaces.ClientEventHandlerDelegate OnDisconnected { get; set; }
        bool SupressJavaScriptMessages { get; set; }
    }

    public interface ICustomBrowserScriptAccess
    {
        void RunScripts(string command);
        int RunScriptsAndGetInteger(string command);
        string RunScriptsAndGetString(string command);
    }

    public interface ICustomBrowserGuacamole
    {
        /// <summary>
        /// All three members are setters only, so callers cannot read these values back through
        /// this interface.
        /// </summary>
        bool GuacamoleSession { set;  }
        string GuacamoleString { set; }
        bool GuacamoleCloseOnError { set;  }
    }

    public interface ICustomBrowserExtension
    {
        bool IgnoreCertificateWarning { get;  set; }

        event System.EventHandler Navigated;
        bool Initialize(IWin32Window parent, string connectionURL);
    }

    public interface ICustomBrowserFieldAccess
    {
        HtmlRowData GetActiveElement();
        string GetSubmitButtonFromDocument();
        List<string> GetUsernamePwdFieldsFromDocument();
        void SetHtmlElementValue(string id, string val, bool setFocus, bool keyboardInput);
        void FillFields();
        void SubmitPage();

    }

    /// <summary>
    /// Members share names and parameters with ICustomBrowserFieldAccess but return Tasks. A class
    /// implementing both must implement at least one explicitly, since C# cannot overload on return
    /// type alone.
    /// </summary>
    public interface ICustomBrowserFieldAccessAsync
    {
        Task<HtmlRowData> GetActiveElement();
        Task<string> GetSubmitButtonFromDocument();
        Task<List<string>> GetUsernamePwdFieldsFromDocument();
        Task SetHtmlElementValue(string id, string val, bool setFocus, bool KeyboardInput);
        Task FillFields();
        Task SubmitPage();

    }

    /// <summary>
    /// The same naming clash applies with ICustomBrowserScriptAccess.
    /// </summary>
    public interface ICustomBrowserScriptAccessAsync
    {
        Task RunScripts(string command);
        Task<int> RunScriptsAndGetInteger(string command);
        Task<string> RunScriptsAndGetString(string command);

    }
}
