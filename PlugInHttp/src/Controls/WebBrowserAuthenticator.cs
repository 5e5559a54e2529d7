/*
 * Supplies fixed credentials to a WinForms WebBrowser's Internet Explorer engine. The constructor
 * gets the browser's IProfferService through QueryService and proffers this object as the
 * IAuthenticate service. When the browser later needs credentials, it queries this object, and
 * Authenticate returns the stored user name and password. HRESULT lists common COM result codes,
 * and IAuthenticate declares the COM interface under its interface id.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SHDocVw;

namespace PlugInHttp.Controls
{
    //structures
    public struct HRESULT
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int E_NOINTERFACE = unchecked((int)0x80004002);
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
    }

    //IAuthenticate from UrlMon.dll, requests credentials
    [ComImport, ComConversionLoss, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B")]
    public interface IAuthenticate
    {
        /// <summary>
        /// Returns a window handle, plus the user name and password as wide strings.
        /// </summary>
        void Authenticate([ComAliasName("UrlMonInterop.wireHWND")] out IntPtr phwnd,
                          [MarshalAs(UnmanagedType.LPWStr)] out string pszUsername, [MarshalAs(UnmanagedType.LPWStr)] out string pszPassword);
    }

    [ComVisible(true)]
    public class WebBrowserAuthenticator : MarshalByRefObject, IAuthenticate, IServiceProvider
    {
        private WebBrowser browserControl;
        private InternetExplorer IE;

        /// <summary>
        /// The service id and the interface id hold the same value, and the constructor passes both
        /// to QueryService.
        /// </summary>
        public Guid IID_IProfferService = new Guid("cb728b20-f786-11ce-92ad-00aa00a74cd0");
        public Guid SID_SProfferService = new Guid("cb728b20-f786-11ce-92ad-00aa00a74cd0");
        public Guid IID_IAuthenticate = new Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b");

        public string User;
        public string Pass;

        /// <summary>
        /// The browser's ActiveXInstance must already exist, because the casts and the QueryService
        /// call run right away and a null instance fails there.
        /// </summary>
        public WebBrowserAuthenticator(WebBrowser browserControl, string user, string pass)
        {
            this.browserControl = browserControl;
            this.IE = this.browserControl.ActiveXInstance as InternetExplorer;
            IServiceProvider isp = this.IE as IServiceProvider;
            IntPtr ISProfferServicePointer = IntPtr.Zero;
            uint cookieNumber = 0;
            User = user;
            Pass = pass;
            //query for service
            isp.QueryService(ref SID_SProfferService, ref IID_IProfferService, out ISProfferServicePointer);
            //resulting object is a pointer - convert to object
            IProfferService offerToGivePasswords = Marshal.GetObjectForIUnknown(ISProfferServicePointer) as IProfferService;
            //call offer service
            offerToGivePasswords.ProfferService(ref IID_IAuthenticate, this, out cookieNumber);
        }

        void IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            // Answers only a request for IAuthenticate under the IAuthenticate service id; every
            // other request gets a null pointer.
            if (guidService == IID_IAuthenticate && riid == IID_IAuthenticate)
            {
                ppvObject = Marshal.GetComInterfaceForObject(this, typeof(IAuthenticate));
            }
            else
            {
                ppvObject = IntPtr.Zero;
            }
        }

        void IAuthenticate.Authenticate(out IntPtr phwnd, out string pszUsername, out string pszPassword)
        {
            // No window handle is given, so only the stored user name and password go back to the
            // caller.
            phwnd = IntPtr.Zero;
            pszUsername = User;
            pszPassword = Pass;
        }
    }
}
