/*
 * Declares an empty class that has only a public parameterless constructor.
 */
namespace prileno.cysaNex.vVM
{
	public class ESXTaskMonitor
	{
		public ESXTaskMonitor() { }
	}
}
