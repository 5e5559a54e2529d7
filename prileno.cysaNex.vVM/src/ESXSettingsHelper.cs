/*
 * Binds the VESettingsHelper base to the VMware environment type, forwarding index and data
 * access.
 */
namespace prileno.cysaNex.vVM
{
	public class ESXSettingsHelper : VESettingsHelper
	{
		public ESXSettingsHelper(int vmDBIndex, IDataAccess dataAccess) : base(vmDBIndex, dataAccess, VirtualEnvironmentType.VMware) { }

	}
}
