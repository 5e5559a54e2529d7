using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using System;
using System.Collections.Generic;

namespace PlugInHttpIE
{
    /// <summary>
    /// Plug-in class for the plug-in to run on the main form.
    /// </summary>
    public class PlugInHttp  : IPlugIn, IPlugInComponentCheck, IPlugInLoadAllComplete
    {
        /// <summary>
        /// Get the display name for the plug-in.
        /// </summary>
        public string PlugInName
        {
            get { return PlugInHttpIE.Properties.Resources.PlugIn_Name; }
        }

        /// <summary>
        /// Get the image of the plug-in.
        /// </summary>
        public DevExpress.Utils.Svg.SvgImage PlugInImage
        {
            get { return PlugInHttpIE.Properties.Resources.Protocol_Http; }
        }

        /// <summary>
        /// Get the type of plug-in (main or assetcard).
        /// </summary>
        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.RemoteAccess; }
        }

        /// <summary>
        /// If the plug-in allows itself to be disabled but still installed.
        /// </summary>
        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        /// <summary>
        /// Execute system checks related to this plug-in.
        /// </summary>
        /// <returns>Get a list of system check results related to this plug-in.</returns>
        public List<ComponentCheckData> ExecuteCheck()
        {
            List<ComponentCheckData> componentCheckList = new List<ComponentCheckData>();
            ComponentCheckData checkVersionResult = new ComponentCheckData();
            checkVersionResult.Category = PlugInHttpIE.Properties.Resources.ComponentCheck_Category_IE;

            try
            {
                // If the IE version cannot be read, the outer catch reports an error and no fix
                // button is shown.
                string ieVersion = GetIeVersion();

                // Compatibility Mode
                try
                {
                    string keyName = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, false);
                    string execName = System.Windows.Forms.Application.ExecutablePath;
                    // Emulation entries are keyed by the executable file name only, not its full
                    // path.
                    string fileName = execName.Substring(execName.LastIndexOf("\\") + 1);
                    // A missing key yields null and a non-integer value fails the cast; both
                    // exceptions land in the warning branch. -1 is returned when the executable
                    // has no entry.
                    int value = (int)key.GetValue(fileName, -1);

                    // The expected value is the installed major version times 1000, e.g.
                    // "9.11.19041.0" gives 11000.
                    if (value == GetIeStandardsModeNumber(GetIeVersion()))
                    {
                        checkVersionResult.Result = ComponentCheckResult.OK;
                        checkVersionResult.Text = string.Format(PlugInHttpIE.Properties.Resources.VersionCorrect_Info, ieVersion);
                        // This button text is what buttonFix_Click compares against: the TurnOn
                        // text deletes the value, and any other text writes it.
                        checkVersionResult.FixButtonText = PlugInHttpIE.Properties.Resources.CompatibilityMode_TurnOn;
                    }
                    else
                    {
                        // A mismatch is thrown deliberately so that it gets the same warning
                        // result as a missing key or value.
                        throw new Exception("error");
                    }
                }
                catch (Exception)
                {
                    checkVersionResult.Result = ComponentCheckResult.Warning;
                    checkVersionResult.Text = string.Format(PlugInHttpIE.Properties.Resources.VersionCheck_Warning, ieVersion);
                    checkVersionResult.FixButtonText = PlugInHttpIE.Properties.Resources.CompatibilityMode_TurnOff;
                }

                checkVersionResult.ShowFixButton = true;
                checkVersionResult.FixButtonClick = new EventHandler(buttonFix_Click);
            }
            catch (Exception)
            {
                checkVersionResult.Result = ComponentCheckResult.Error;
                checkVersionResult.Text = PlugInHttpIE.Properties.Resources.VersionCheck_Error;
            }

            componentCheckList.Add(checkVersionResult);
            return componentCheckList;
        }

        /// <summary>
        /// Fix click event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonFix_Click(object sender, EventArgs e)
        {
            // The fix action is chosen from the button's text, so only a SimpleButton sender can
            // be handled.
            if (!(sender is DevExpress.XtraEditors.SimpleButton))
            {
                return;
            }

            DevExpress.XtraEditors.SimpleButton button = (DevExpress.XtraEditors.SimpleButton)sender;

            string keyName = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
            // CreateSubKey opens the key writable and creates it if it is absent, so SetValue
            // works on a fresh profile.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);

            try
            {
                string execName = System.Windows.Forms.Application.ExecutablePath;
                string fileName = execName.Substring(execName.LastIndexOf("\\") + 1);

                if (button.Text == PlugInHttpIE.Properties.Resources.CompatibilityMode_TurnOn)
                {
                    int standardsValue = GetIeStandardsModeNumber(GetIeVersion());
                    // DeleteValue throws when the value does not exist, and that is reported
                    // through the catch below.
                    key.DeleteValue(fileName);
                }
                else
                {
                    int standardsValue = GetIeStandardsModeNumber(GetIeVersion());
                    key.SetValue(fileName, standardsValue);
                }
            }
            catch (Exception exception)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(button.FindForm(),
                                                                          CloudAdminAPI.Access.MessageTypes.Error,
                                                                          PlugInHttpIE.Properties.Resources.ErrorFixingCompatibilityMode,
                                                                          exception);
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Get the version of Internet Explorer.
        /// </summary>
        /// <returns>Return the version of Internet Explorer.</returns>
        private string GetIeVersion()
        {
            string subKey = @"Software\Microsoft\Internet Explorer";
            // This throws if the key or the "Version" value is missing, and callers rely on
            // catching that.
            return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey).GetValue("Version").ToString();
        }

        /// <summary>
        /// Get the standards mode as a number.
        /// </summary>
        /// <param name="version">Version of IE.</param>
        /// <returns>Return the number for Internet Explorer standards mode.</returns>
        private int GetIeStandardsModeNumber(string version)
        {
            try
            {
                // The first component is parsed, and a "9.1x" version uses its second component;
                // a null, empty or non-numeric version gives 0.
                string[] parts = version.Split('.');
                int major = Int32.Parse(parts[0]);
                int minor;
                if (major == 9 && parts.Length > 1 && Int32.TryParse(parts[1], out minor) && minor >= 10)
                {
                    major = minor;
                }
                return (major * 1000);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// All plug-ins are loaded.
        /// </summary>
        public void PlugInsLoadComplete()
        {
            // The assembly file name and type name strings must match the control's actual
            // assembly and full type name.
            Access.HttpPlugInAccessor.AddHttpPlugIn(BrowserTypes.InternetExplorer,
                                                    PlugInHttpIE.Properties.Resources.BrowserControl_Name,
                                                    "PlugInHttp.dll",
                                                    "PlugInHttp.Controls.CustomIEControl");
        }
    }
}
