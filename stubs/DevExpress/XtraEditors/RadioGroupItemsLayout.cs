// Stands in for DevExpress.XtraEditors.RadioGroupItemsLayout (DevExpress WinForms): how RadioGroup options are laid out.
namespace DevExpress.XtraEditors
{
    public enum RadioGroupItemsLayout
    {
        Default,
        Column,
        Flow
    }
}
