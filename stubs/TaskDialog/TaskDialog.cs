// Stand-in for the HandleiT.Dotnet task dialog: the dialog is shown as a Windows Forms message box.
using System.Windows.Forms;

namespace HandleiT.Dotnet
{
    public enum TaskDialogButtons
    {
        Close,
    }

    public enum TaskDialogIcon
    {
        Information,
    }

    public static class TaskDialog
    {
        public static DialogResult Show(string mainInstruction, string content, string caption, TaskDialogButtons buttons, TaskDialogIcon icon)
        {
            return MessageBox.Show(mainInstruction + "\n\n" + content, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
