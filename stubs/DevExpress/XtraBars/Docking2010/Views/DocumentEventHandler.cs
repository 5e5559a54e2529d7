// Stands in for DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler / DocumentEventArgs (DevExpress WinForms): an event about a document.
using System;

namespace DevExpress.XtraBars.Docking2010.Views
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; }
    }
}
