// Stands in for DevExpress.XtraBars.Docking2010.Views.FloatingDocumentContainer (DevExpress WinForms): what holds floating documents.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public enum FloatingDocumentContainer
    {
        Default,
        DocumentsHost
    }
}
