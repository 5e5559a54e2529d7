/*
 * Asks a plug-in whether a given control with a process id is of a type it knows.
 */
using System.Windows.Forms;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInCheckClientControl
    {
        bool IsClientControlKnownType(Control ctrl, int processId);
    }
}
