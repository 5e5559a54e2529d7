/*
 * Makes the hosted viewer take focus when it is clicked while unfocused. It intercepts the
 * mouse-activate message, selects and focuses itself and any dock panel the helper returns for it,
 * then passes the message on.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using CloudAdminCommon.Helper;

namespace PlugInVNC.Controls
{
    public class MyAxCSC_ViewerXControl : AxViewerX.AxCSC_ViewerXControl
    {
        private const int WM_MOUSEACTIVATE = 0x0021;
        protected override void WndProc(ref Message m) {
            if (m.Msg == WM_MOUSEACTIVATE && !base.ContainsFocus) {
                try {
                    base.Select();
                    base.Focus();
                    DockPanel dockPanel = DockHelper.GetDockPanelOfControl(this);
                    if (dockPanel != null) {
                       dockPanel.Select();
                    dockPanel.Focus();
                    }
                } catch (Exception) { }
            }
            // Runs for every message, focus handling included, so the click still reaches the
            // viewer's normal processing.
            base.WndProc(ref m);
        }
    }
}
