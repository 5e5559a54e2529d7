/*
 * Serializable settings that choose a PuTTY control mode and whether to auto-hide after
 * connecting, with value equality over both fields and a copy through Clone.
 */
using System;

namespace PlugInSSHTelnet.DataObjects
{
    [Serializable]
    public class SSHSettings
    {
        // PuTTY constants
        public const string PUTTY_STD = "STD";
        public const string PUTTY_CAC = "CAC";

        /// <summary>
        /// Defaults to the PUTTY_STD mode; Equals calls Equals on this string, so it must not be
        /// null.
        /// </summary>
        public string PuTTYControl = SSHSettings.PUTTY_STD;
        public bool AutoHideAfterConnect = true;

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null || !(obj is SSHSettings))
            {
                return false;
            }
            else
            {
                SSHSettings sObj = (SSHSettings)obj;
                return (this.PuTTYControl.Equals(sObj.PuTTYControl) && this.AutoHideAfterConnect.Equals(sObj.AutoHideAfterConnect));
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // The fields are a string and a bool, so the shallow copy shares no mutable state.
            return this.MemberwiseClone();
        }
     }
}
