// Stands in for DevExpress.XtraEditors.RadioItemVertAlignment (DevExpress WinForms): vertical placement of RadioGroup options.
namespace DevExpress.XtraEditors
{
    public enum RadioItemVertAlignment
    {
        Default,
        Top,
        Center
    }
}
