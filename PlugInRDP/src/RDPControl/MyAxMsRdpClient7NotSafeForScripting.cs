/*
 * Wraps the version 7 RDP ActiveX control so that clicking it while unfocused selects and focuses
 * the control and then the DockPanel that holds it, if one is found.
 */
using AxMSTSCLib;
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace PlugInRDP.RDPControl
{
	public class MyAxMsRdpClient7NotSafeForScripting : AxMsRdpClient7NotSafeForScripting
	{
		private const int WM_MOUSEACTIVATE = 0x0021;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_MOUSEACTIVATE)
			{
				if (this.ContainsFocus == false)
				{
					// A failure while focusing is ignored so that default processing below still
					// runs.
					try
					{
						this.Select();
						this.Focus();

						// Select parent: DockPanel
						DockPanel dockPanel = CloudAdminCommon.Helper.DockHelper.GetDockPanelOfControl(this);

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
