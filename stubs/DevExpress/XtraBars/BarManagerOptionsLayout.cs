// Stands in for the OptionsLayout of DevExpress.XtraBars.BarManager (DevExpress WinForms): the version of saved bar layouts.
namespace DevExpress.XtraBars
{
    public class BarManagerOptionsLayout
    {
        public string LayoutVersion { get; set; } = string.Empty;
    }
}
