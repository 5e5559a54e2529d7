/*
 * Holds one virtual disk's size and provisioning and turns them to and from a single string,
 * joined by the µ separator; FromString resets to the platform defaults first, so an empty or
 * malformed value keeps those defaults.
 */
using System;

namespace prileno.cysaNex
{
    /// <summary>
    /// One virtual disk of a create template, stored as a single setting value.
    /// </summary>
    public class CreateDiskOptions
    {
        // Separator for serializing
        private const char PROPERTIES_SEPARATOR = 'µ';

        // Persistent in serializing
        public long SizeInMB;
        public bool ThinProvisioned;

        // Constructors
        public CreateDiskOptions(VirtualEnvironmentType VEType)
        {
            Clear(VEType);
        }

        // String Converters
        public void FromString(string SerializedClass, VirtualEnvironmentType VEType)
        {
            Clear(VEType);
            if (!string.IsNullOrEmpty(SerializedClass))
            {
                string[] fields = SerializedClass.Split(PROPERTIES_SEPARATOR);
                if (fields.Length == 2)
                {
                    // A size that is not a number throws here, after Clear has already reset both
                    // fields.
                    SizeInMB = System.Convert.ToInt64(fields[0]);
                    ThinProvisioned = VELogicHelperClass.StringToBoolean(fields[1]);
                }
            }
        }

        public override string ToString()
        {
            // 16384 MB thin gives "16384µTrue", which FromString reads back.
            return SizeInMB.ToString() + PROPERTIES_SEPARATOR + ThinProvisioned.ToString();
        }

        // helper
        public void Clear(VirtualEnvironmentType VEType)
        {
            // Defaults are 16384 MB for VMware and 40960 MB for every other platform.
            SizeInMB = VEType == VirtualEnvironmentType.VMware ? 16384L : 40960L;
            ThinProvisioned = true;
        }

        // helper
        public CreateDiskOptions Copy()
        {
            // Both fields are value types, so the clone changes independently of the original.
            return (CreateDiskOptions)MemberwiseClone();
        }
    }
}
