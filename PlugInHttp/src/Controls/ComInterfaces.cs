using System;
using System.Runtime.InteropServices;

namespace PlugInHttp.Controls
{
	/// <summary>
	/// COM IServiceProvider: the services an object offers (Internet Explorer's service for
	/// proffering IAuthenticate).
	/// </summary>
	[ComImport, Guid("6d5140c1-7436-11ce-8034-00aa006009fa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IServiceProvider
	{
		void QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject);
	}

	/// <summary>
	/// COM IProfferService: offers a service (here IAuthenticate) to a host.
	/// </summary>
	[ComImport, Guid("cb728b20-f786-11ce-92ad-00aa00a74cd0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IProfferService
	{
		void ProfferService(ref Guid guidService, IServiceProvider psp, out uint cookie);
	}
}
