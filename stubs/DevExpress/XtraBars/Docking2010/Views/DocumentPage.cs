// Part of the DevExpress.XtraBars.Docking2010 stand-in (DevExpress WinForms): the tab page showing a document.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>
    /// The tab page of a document; its tab header reports the document.
    /// </summary>
    public class DocumentPage : TabPage, IDocumentInfo
    {
        internal DocumentPage(BaseDocument document)
        {
            BaseDocument = document;
            Text = document.Caption;
        }

        public BaseDocument BaseDocument { get; }
    }
}
