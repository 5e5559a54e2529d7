/*
 * Runs an action on the thread that owns a Windows Forms control, queuing it when called from
 * another thread.
 */
using System;
using System.Windows.Forms;

namespace PlugInHttpChromium.Controls
{
    public static class ControlExtensions
    {
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // BeginInvoke does not wait, so this method may return before the action runs.
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
