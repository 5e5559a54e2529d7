/*
 * Reads the ICA client version by creating an AxICAClient control, starting it between BeginInit
 * and EndInit, and reading ClientVersion. The control is then disposed. Any exception along the
 * way gives null.
 */
using System;

namespace PlugInICA.Helper
{
    class CheckIcaClient
    {
        public static string GetVersion()
        {
            AxWFICALib.AxICAClient ica = null;
            try
            {
                ica = new AxWFICALib.AxICAClient();
                ica.BeginInit();
                InitICAHelper(ica);
                ica.EndInit();

                return ica.ClientVersion;
            }
            catch (Exception)
            {}
            finally
            {
                // Runs after the return value has been read, so the control is disposed whether
                // reading the version worked or not.
                if (ica != null)
                    ica.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Tries CreateControl up to 10 times, 100 ms apart, then checks Created up to 10 times,
        /// 100 ms apart, so it waits about 2 seconds at most. It never reports failure; if the
        /// control is still not created, GetVersion carries on and any resulting exception gives
        /// null.
        /// </summary>
        private static void InitICAHelper(AxWFICALib.AxICAClient icaCtrl)
        {
            bool helperReady = false;

            bool helperCreated = false;
            var tryCreate = 0;
            while (!helperCreated && tryCreate < 10)
            {
                try
                {
                    icaCtrl.CreateControl();
                    helperCreated = true;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(100);
                    tryCreate++;
                }
            }

            tryCreate = 0;
            while (!helperReady && tryCreate < 10)
            {
                if (icaCtrl.Created)
                {
                    helperReady = true;
                    // continue re-tests the loop condition, which is now false, so the loop ends
                    // without sleeping.
                    continue;
                }
                else
                    System.Threading.Thread.Sleep(100);
                tryCreate++;
            }
        }
    }
}
