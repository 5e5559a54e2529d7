// Stands in for DevExpress.XtraTreeList.ParseFindPanelTextEventHandler / ParseFindPanelTextEventArgs (DevExpress WinForms): the find panel text is about to be applied.
using System;

namespace DevExpress.XtraTreeList
{
    public delegate void ParseFindPanelTextEventHandler(object sender, ParseFindPanelTextEventArgs e);

    public class ParseFindPanelTextEventArgs : EventArgs
    {
        public ParseFindPanelTextEventArgs(string findPanelText)
        {
            FindPanelText = findPanelText;
        }

        public string FindPanelText { get; }

        public bool Handled { get; set; }
    }
}
