using System.Drawing;
using System.Windows.Forms;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control whose session can span several monitors.</summary>
    public interface IClientControlMultiMonitor
    {
        bool MultiMonitor { get; }
        Rectangle RemoteMonitorBounds { get; }
        Form FindForm();
    }
}
