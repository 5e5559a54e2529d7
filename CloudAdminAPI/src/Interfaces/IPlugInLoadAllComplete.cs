/*
 * Parameterless callback a plug-in implements for PlugInsLoadComplete.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInLoadAllComplete
    {
        void PlugInsLoadComplete();
    }
}
