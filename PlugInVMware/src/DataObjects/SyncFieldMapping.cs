/*
 * Declares enums for sync fields, sync mappings, protocol selection and sync scope, with a
 * separate field enum for Hyper-V.
 */
namespace PlugInVMware.DataObjects
{
    public enum SyncField
    {
        moID
    }

    public enum SyncMapping
    {
        NameName,
        NameIPv4
    }

    public enum HyperVSyncField
    {
        Identifier
    }    public enum ProtocolMapping
    {
        AlwaysRDP,
        WindowsOthers,
    }

    public enum SyncType
    {
        HostAndClusters,
        VMsAndTemplates,
    }
}
