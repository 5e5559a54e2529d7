// Stands in for DevExpress.XtraEditors.WindowsFormsSettings (DevExpress WinForms): application-wide control settings.
namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Application-wide settings of the controls, kept as set.
    /// </summary>
    public static class WindowsFormsSettings
    {
        public static bool FormThickBorder { get; set; }
    }
}
