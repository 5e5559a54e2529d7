// Stands in for DevExpress.XtraBars.BarSubItem (DevExpress WinForms): a sub-menu in bars and menus.
namespace DevExpress.XtraBars
{
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItemMenuAppearance MenuAppearance { get; } = new BarSubItemMenuAppearance();

        protected internal override BarItemLink CreateLink()
        {
            return new BarSubItemLink(this);
        }
    }
}
