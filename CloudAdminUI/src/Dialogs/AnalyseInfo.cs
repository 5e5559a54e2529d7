/*
 * Plain data holder pairing a list view row and image index with status text, defaulting to zero
 * and empty.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using CloudAdminUI.Properties;

namespace CloudAdminUI.Dialogs
{
    public class AnalyseInfo
    {
        public int ListViewIndex = 0;
        public int ImageIndex = 0;
        public string StatusText = string.Empty;
    }
}
