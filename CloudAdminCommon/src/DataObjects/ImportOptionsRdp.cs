using System;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// How the parts of an imported RDP file are stored with the new connection: as its own data, inherited, ... (per part a usage type).
    /// </summary>
    [Serializable]
    public class ImportOptionsRdp
    {
        public PropertiesUsageTypes Connection { get; set; }
        public PropertiesUsageTypes Credentials { get; set; }
        public PropertiesUsageTypes Display { get; set; }
        public PropertiesUsageTypes Experience { get; set; }
        public PropertiesUsageTypes Gateway { get; set; }
        public PropertiesUsageTypes Programs { get; set; }
        public PropertiesUsageTypes Resources { get; set; }
    }
}
