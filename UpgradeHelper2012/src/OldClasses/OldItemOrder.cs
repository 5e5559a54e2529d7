/*
 * Plain holder of a per-user item id and its order number.
 */
namespace UpgradeHelper2012.OldClasses
{
    public class OldItemOrder
    {
        public string Username;
        public int Id;
        public int Order;
        public OldItemOrder() { }
    }
}
