/*
 * Three credential sources; zero, the default value, is OffTemplate.
 */
namespace prileno.cysaNex.GuestCustomization
{
	public enum CredentialUseType
	{
		OffTemplate = 0,
		ExplicitlySpecified = 1,
		RunAsAccount = 2
	}
}
