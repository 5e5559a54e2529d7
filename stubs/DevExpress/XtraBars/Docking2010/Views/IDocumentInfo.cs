// Stands in for DevExpress.XtraBars.Docking2010.Views.IDocumentInfo (DevExpress WinForms): a tab header that shows a document.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public interface IDocumentInfo
    {
        BaseDocument BaseDocument { get; }
    }
}
