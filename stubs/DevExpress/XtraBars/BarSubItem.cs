// Stands in for DevExpress.XtraBars.BarSubItem (DevExpress WinForms): a sub-menu in bars and menus.
namespace DevExpress.XtraBars
{
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItemMenuAppearance MenuAppearance { get; } = new BarSubItemMenuAppearance();

        public BarSubItem()
        {
        }

        public BarSubItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        protected internal override BarItemLink CreateLink()
        {
            return new BarSubItemLink(this);
        }
    }
}
