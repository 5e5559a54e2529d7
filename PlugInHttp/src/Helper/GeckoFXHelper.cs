/*
 * Starts and stops the Gecko engine once per process. Start creates a profile folder under local
 * application data and points Xpcom at it. It then initializes the engine from the Firefox folder
 * beside the executable and routes prompt-service creation to one shared MyPromptService. EndGecko
 * shuts the engine down if Start has run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Gecko;

namespace PlugInHttp.Helper
{
    public static class GeckoFxHelper
    {
        private static bool m_GeckoInitialized = false;
        private static MyPromptService m_ThePromptService = new MyPromptService();

        public static bool GeckoInitialized { get { return m_GeckoInitialized; } }
        public static MyPromptService ThePromptService { get { return m_ThePromptService; } }

        public static void Start()
        {
            if (!GeckoInitialized)
            {
                var appfolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                var fxpath = Path.Combine(appfolder, "programmname", "DefaultProfile");

                var info = new DirectoryInfo(fxpath);
                if (!info.Exists)
                {
                    Directory.CreateDirectory(fxpath);
                }

                // ProfileDirectory is assigned before Initialize, so the engine starts with this
                // profile.
                Xpcom.ProfileDirectory = fxpath;

                Xpcom.Initialize(Path.Combine(Application.StartupPath, "Firefox"));

                // Every prompt request gets the same instance, so credentials set through
                // ThePromptService apply to all Gecko browsers.
                PromptFactory.PromptServiceCreator = new Func<object>(() => ThePromptService);

                m_GeckoInitialized = true;
            }
        }
        /// <summary>
        /// Errors from Shutdown are swallowed, and m_GeckoInitialized stays true, so a later Start
        /// does not initialize again.
        /// </summary>
        public static void EndGecko()
        {
            try
            {
                if (GeckoInitialized)
                {
                    Xpcom.Shutdown();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
