using Microsoft.Win32;
using System.Windows.Forms;
using CloudAdminApi.Actions;
using CloudAdminApi.Tools;
using CloudAdminCommon.GlobalData;
using CloudAdminDataAccess.Database;
using CloudAdminUI.Properties;
using CloudAdminUI.GlobalData;
using CloudAdminUI.Controls;
using CloudAdminCommon.GlobalTools;
using CloudAdminApi.Scripting;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Holds one analysis result for a list row. A new instance points at row 0 and image 0, with
    /// empty status text rather than null.
    /// </summary>
    public class AnalyseInfo
    {
        public int ListViewIndex = 0;
        public int ImageIndex = 0;
        public string StatusText = string.Empty;
    }
}
