using System;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Network options of the environment (EnvironmentSettings_Network): how Wake-on-LAN
    /// packets are sent.
    /// </summary>
    [Serializable]
    public class NetworkSettings
    {
        public int WOLMethod { get; set; }
        public int WOLPort { get; set; } = 9;
    }
}
