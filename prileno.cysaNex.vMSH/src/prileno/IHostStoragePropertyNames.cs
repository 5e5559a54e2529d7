/*
 * Gathers the names of host storage properties as string constants whose values match their
 * identifiers; the class has no access modifier, so it is internal to its assembly.
 */
namespace prileno
{
    namespace cysaNex
    {
        namespace vMSH
        {
            class IHostStoragePropertyNames
            {
                public const string ID = "ID";
                public const string Name = "Name";
                public const string Capacity = "Capacity";
                public const string FreeSpace = "FreeSpace";
                public const string IsAvailableForPlacement = "IsAvailableForPlacement";
                public const string MountPoints = "MountPoints";
                public const string StorageVolumeID = "StorageVolumeID";
            }
        }
    }
}
