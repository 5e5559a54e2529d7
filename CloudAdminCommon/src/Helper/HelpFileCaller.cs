using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Opens the help: the pages in the "Help" folder beside the program, one page per topic
    /// (named after the topic), "index.htm" as the start page.
    /// </summary>
    public static class HelpFileCaller
    {
        private const string HelpFolder = "Help";
        private const string StartPage = "index.htm";

        /// <summary>Opens the start page of the help.</summary>
        public static void OpenHelpFile()
        {
            Open(Path.Combine(Application.StartupPath, HelpFolder, StartPage));
        }

        /// <summary>Opens the page of the topic, or the start page when the topic has none.</summary>
        public static void OpenHelpTopic(HelpTopicIds topicId)
        {
            string page = Path.Combine(Application.StartupPath, HelpFolder, topicId + ".htm");
            if (!File.Exists(page))
                page = Path.Combine(Application.StartupPath, HelpFolder, StartPage);
            Open(page);
        }

        private static void Open(string page)
        {
            if (!File.Exists(page))
            {
                TraceHelper.LogTraceEntry("Help page not found: " + page);
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(page) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                TraceHelper.LogTraceEntry("Help page could not be opened: " + page + " - " + ex.Message);
            }
        }
    }
}
