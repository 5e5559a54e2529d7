/*
 * Plain holder of a per-user configuration key and its value.
 */
namespace UpgradeHelper2012.OldClasses
{
    public class OldConfigData
    {
        public string Username;
        public string ConfigKey;
        public string ConfigValue;
        public OldConfigData() { }
    }
}
