// Stands in for DevExpress.Utils.BeakPanelBeakLocation (DevExpress WinForms): the side of a flyout's beak.
namespace DevExpress.Utils
{
    public enum BeakPanelBeakLocation
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }
}
