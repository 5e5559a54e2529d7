using System.Windows.Forms;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control that sees the window messages of the main window.</summary>
    public interface IClientControlHandleWindowMessages
    {
        void HandleWindowMessages(ref Message m);
    }
}
