// Stands in for DevExpress.XtraEditors.Controls.SearchMode (DevExpress WinForms): how a lookup editor finds items while typing.
namespace DevExpress.XtraEditors.Controls
{
    public enum SearchMode
    {
        OnlyInPopup,
        AutoComplete,
        AutoFilter,
        AutoSearch
    }
}
