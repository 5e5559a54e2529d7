using System.Diagnostics;

namespace CommonHelper.Helper
{
    public static class StartProcess
    {
        /// <summary>
        /// Opens the URL in the default browser.
        /// </summary>
        public static void StartUrlProcess(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
