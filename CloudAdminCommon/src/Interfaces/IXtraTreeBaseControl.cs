using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using DevExpress.XtraTreeList;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A dock control built around a navigation tree (navigation, layouts and views).</summary>
    public interface IXtraTreeBaseControl
    {
        TreeList TreeList { get; }
        TreeListBuilder TreeListBuilder { get; }
        TreeListNodeMenuState MenuStates { get; }
        void ExecuteCommand(string command, object details);
        void RefreshCurrentNode(IBaseItem baseItem);
        void RefreshNode(IBaseItem baseItem);
        void NewItemClick(INodeType childType);
    }
}
