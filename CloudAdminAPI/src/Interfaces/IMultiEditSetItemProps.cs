/*
 * Sets one named attribute to a string value on the implementer.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IMultiEditSetItemProps
    {
        void SetAttribute(string attribute, string val);
    }
}
