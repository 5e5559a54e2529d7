/*
 * Holds one process-wide switch in a mutable static field, false until set.
 */
namespace CloudAdminAPI.Access
{
    public class ApiSettings
    {
        public static bool ExtendedSortIpInTreeNodeName;
    }
}
