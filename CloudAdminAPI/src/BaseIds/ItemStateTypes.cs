/*
 * None is -1, so Connected is zero and the rest follow.
 */
namespace CloudAdminAPI.BaseIds
{
    public enum ItemStateTypes
    {
        None = -1,
        Connected,
        Checkout,
        CheckoutAndConnected
    }
}
