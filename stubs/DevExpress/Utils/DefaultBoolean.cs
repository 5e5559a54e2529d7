// Stands in for DevExpress.Utils.DefaultBoolean (DevExpress WinForms): a three-state boolean option.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
