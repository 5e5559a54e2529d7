/*
 * Makes a click on the ICA client control, while focus is elsewhere, first move focus into the
 * control and into the dock panel that holds it, then passes the message on unchanged.
 */
using System;
using System.Windows.Forms;
using AxWFICALib;
using CloudAdminCommon.Helper;
using DevExpress.XtraBars.Docking;

// ReSharper disable once CheckNamespace
namespace PlugInICA.Controls
{
    public class MyAxICAClient : AxICAClient
    {
        protected override void WndProc(ref Message m)
        {
            // Behandlung des Click-Events
            if (m.Msg == WM_MOUSEACTIVATE && !this.ContainsFocus)
            {
                // Any exception from the focus calls is swallowed, so the click still reaches
                // base.WndProc.
                try
                {
                    Select();
                    Focus();
                    // Focusing the dock panel makes it the active panel, not only the embedded
                    // control.
                    DockPanel dockPanel = DockHelper.GetDockPanelOfControl(this);
                    if (null != dockPanel)
                    {
                        dockPanel.Select();
                        dockPanel.Focus();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Original-WndProc aufrufen
            base.WndProc(ref m);
        }
    }
}
