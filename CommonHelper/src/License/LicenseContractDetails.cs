/*
 * An empty public class with no fields, methods or behavior.
 */
namespace CommonHelper.License
{
  public class LicenseContractDetails
  {

  }
}
