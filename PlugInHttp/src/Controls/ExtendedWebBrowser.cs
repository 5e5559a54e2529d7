using System;
using System.Windows.Forms;

namespace PlugInHttp.Controls
{
	public partial class HttpClientControl
	{
		/// <summary>
		/// The Windows Forms web browser (Internet Explorer) that also tells when a page closes its
		/// window.
		/// </summary>
		public class ExtendedWebBrowser : WebBrowser
		{
			private const int WM_PARENTNOTIFY = 0x0210;
			private const int WM_DESTROY = 0x0002;

			public event EventHandler WindowClosed;

			protected override void WndProc(ref Message m)
			{
				// window.close() destroys the browser's child window
				if (m.Msg == WM_PARENTNOTIFY && ((int)m.WParam & 0xFFFF) == WM_DESTROY && !DesignMode)
				{
					WindowClosed?.Invoke(this, EventArgs.Empty);
				}
				base.WndProc(ref m);
			}
		}
	}
}
