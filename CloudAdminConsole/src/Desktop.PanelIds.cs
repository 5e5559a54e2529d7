/*
 * Declares static state for the main desktop form. It holds one Windows Forms timer shared by
 * every instance of the form, and fifteen fixed Guid values whose field names pair each one with a
 * docked tool window.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Helper;
using CloudAdminConsole.Properties;
using CloudAdminUI.Dialogs;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, IConnectionPanel, IDesktop
    {
        #region Properties

        /// <summary>
        /// Because the field is static, one timer exists per process and it is created when the
        /// type is first used. A Windows Forms timer raises Tick on the UI thread, and nothing here
        /// sets its interval or starts it.
        /// </summary>
        public static System.Windows.Forms.Timer IdleTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// These literals stay the same from run to run, so each window keeps one identity. The
        /// fields are static but not readonly, so code in the class could reassign them, and
        /// editing a literal gives that window a new identity.
        /// </summary>
        private static Guid GUID_COMPONENTS_WINDOW = new Guid("3029DEB3-5461-4f1e-808D-FF4C1932D53A");
        private static Guid GUID_LOGBOOK_WINDOW = new Guid("78E947E4-99AE-4a0a-88EC-BCE10C0928E2");
        private static Guid GUID_FIND_WINDOW = new Guid("308422F4-089F-4953-B863-6660664DC3B7");
        private static Guid GUID_MESSAGES_WINDOW = new Guid("B40AD2BF-6247-47EC-ABCA-6839A8CFDC3A");
        private static Guid GUID_QUICKCONNECT_WINDOW = new Guid("F14BEA87-3067-4cc9-A63D-350BC368354E");
        private static Guid GUID_HISTORY_WINDOW = new Guid("80B5C753-B70F-41a7-82C9-9934754056E0");
        private static Guid GUID_OVERVIEW_WINDOW = new Guid("fdbc0bcc-ae86-46f2-8878-0793e7b66bb5");
        private static Guid GUID_NAVIGATION_WINDOW = new Guid("7264BF3D-A729-4AF9-9E2D-37B60F31BFF7");
        private static Guid GUID_LAYOUTSVIEWS_WINDOW = new Guid("5B773601-7FAF-4CFE-8C97-769047202B7C");
        private static Guid GUID_ERRORLOG_WINDOW = new Guid("D50D6E90-588F-42D4-BF62-C2E8EF850694");
        private static Guid GUID_CHANGELOG_WINDOW = new Guid("8A3AA3C7-6FCA-4905-9462-F57E3201A9B0");
        private static Guid GUID_SECURITYLOG_WINDOW = new Guid("6EF0CF7C-33E2-43C1-A641-70F5D1F529E3");
        private static Guid GUID_CONNECTIONSTATE_WINDOW = new Guid("992FF90F-B865-4D33-ADF4-4A216BAF9F4F");
        private static Guid GUID_OBJECTDETAILS_WINDOW = new Guid("B1F025CE-BB06-4AF9-9ACA-9AE054B6B2D4");
        private static Guid GUID_RELEASENOTES_WINDOW = new Guid("80D505C0-8CE0-4806-A8AD-F0924997D0B9");
        #endregion
    }
}
