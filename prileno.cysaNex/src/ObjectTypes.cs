/*
 * Object filter codes; DefaultContent equals All (0), while VM, VMTemplate and Template alias 1
 * and 2.
 */
namespace prileno.cysaNex
{
	public enum ObjectTypes
	{
		All = 0,
		VirtualMachines = 1,
		Templates = 2,
		VEObjects = 1001,
		NoVEObjects = 1002,
		DefaultContent = All,
		VM = VirtualMachines,
		VMTemplate = Templates,
		Template = Templates
	}
}
