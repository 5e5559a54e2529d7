/*
 * Holds fixed string constants, each equal to its own member name, so callers share one spelling
 * for these property keys.
 */
namespace prileno.cysaNex.vMSH
{
    public class HostPerfPropertyNames
    {
        public const string CPU = "CPU";
        public const string DiskUsage = "DiskUsage";
        public const string ID = "ID";
        public const string InstanceNumber = "InstanceNumber";
        public const string IsViewOnly = "IsViewOnly";
        public const string LastUpdatedTimestamp = "LastUpdatedTimestamp";
        public const string Memory = "Memory";
        public const string NetworkUsage = "NetworkUsage";

        /// <summary>
        /// Instances hold no state, because the constants are static and can be read without
        /// creating an object.
        /// </summary>
        public HostPerfPropertyNames()
        {
        }
    }
}
