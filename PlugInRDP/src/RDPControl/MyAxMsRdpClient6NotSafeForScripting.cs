/*
 * Derives from the version 6 RDP ActiveX control to handle mouse activation: when focus lies
 * elsewhere, the control and then its containing DockPanel, if found, are selected and focused.
 */
using AxMSTSCLib;
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace PlugInRDP.RDPControl
{
	public class MyAxMsRdpClient6NotSafeForScripting : AxMsRdpClient6NotSafeForScripting
	{
		private const int WM_MOUSEACTIVATE = 0x0021;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_MOUSEACTIVATE)
			{
				// A click on a control that already holds focus skips this step and goes straight
				// to the base handler.
				if (this.ContainsFocus == false)
				{
					try
					{
						this.Select();
						this.Focus();

						// Select parent: DockPanel
						var dockPanel = CloudAdminCommon.Helper.DockHelper.GetDockPanelOfControl(this);

						if (dockPanel != null)
						{
							dockPanel.Select();
							dockPanel.Focus();
						}
					}
					catch (Exception)
					{
					}
				}
			}

			// Pass message to default handler.
			base.WndProc(ref m);
		}
	}
}
