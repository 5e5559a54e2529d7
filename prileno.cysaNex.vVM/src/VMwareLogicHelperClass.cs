using System.Collections.Generic;
using Microsoft.Win32;

namespace prileno.cysaNex.vVM
{
	public class VMwareLogicHelperClass
	{
		/// <summary>
		/// The versions of the desktop vSphere clients installed on this machine, from the uninstall
		/// entries of the registry; empty when there is none.
		/// </summary>
		public static List<string> GetInstalledvSphereClientVersions()
		{
			List<string> versions = new List<string>();
			using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall"))
			{
				if (uninstall == null)
					return versions;
				foreach (string name in uninstall.GetSubKeyNames())
					using (RegistryKey entry = uninstall.OpenSubKey(name))
					{
						string displayName = entry?.GetValue("DisplayName") as string;
						string version = entry?.GetValue("DisplayVersion") as string;
						if (displayName != null && displayName.StartsWith("VMware vSphere Client") && !string.IsNullOrEmpty(version) && !versions.Contains(version))
							versions.Add(version);
					}
			}
			return versions;
		}
	}
}
