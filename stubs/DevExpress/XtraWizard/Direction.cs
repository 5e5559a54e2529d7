// Stands in for DevExpress.XtraWizard.Direction (DevExpress WinForms): the way a wizard moves between pages.
namespace DevExpress.XtraWizard
{
    public enum Direction
    {
        Forward,
        Backward
    }
}
