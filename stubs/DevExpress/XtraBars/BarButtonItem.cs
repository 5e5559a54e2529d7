// Stands in for DevExpress.XtraBars.BarButtonItem (DevExpress WinForms): a push button in bars and menus.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        protected internal override BarItemLink CreateLink()
        {
            return new BarButtonItemLink(this);
        }
    }
}
