/*
 * Two parameterless notifications about environment loading: a pre-completed one and a completed
 * one.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInEnvironmentLoadCompleted
    {
        void EnvironmentLoadCompleted();
        void EnvironmentLoadPreCompleted();
     }
}
