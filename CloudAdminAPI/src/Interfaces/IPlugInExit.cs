/*
 * Single parameterless Exit notification for a plug-in.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInExit
    {
        void Exit();
    }
}
