// Stands in for DevExpress.Utils.AppearanceOptions (DevExpress WinForms): which appearance settings are in use.
namespace DevExpress.Utils
{
    /// <summary>
    /// Flags telling which settings of an AppearanceObject override the defaults.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseTextOptions { get; set; }

        public bool UseImage { get; set; }
    }
}
