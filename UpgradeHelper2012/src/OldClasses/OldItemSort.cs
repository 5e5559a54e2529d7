/*
 * Plain holder of a per-user item id and its sort flag.
 */
namespace UpgradeHelper2012.OldClasses
{
    public class OldItemSort
    {
        public string Username;
        public int Id;
        public bool Sort;
        public OldItemSort() { }
    }
}
