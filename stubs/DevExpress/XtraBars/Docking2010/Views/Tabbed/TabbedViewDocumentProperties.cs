// Stands in for DevExpress.XtraBars.Docking2010.Views.Tabbed.IDocumentProperties (DevExpress WinForms): default options of tabbed documents.
namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedViewDocumentProperties
    {
        public bool AllowPin { get; set; }

        public bool ShowPinButton { get; set; } = true;
    }
}
