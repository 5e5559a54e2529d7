// Stands in for DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler / DocumentCancelEventArgs (DevExpress WinForms): a document action that may be cancelled.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class DocumentCancelEventArgs : DocumentEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document) : base(document)
        {
        }

        public bool Cancel { get; set; }
    }
}
