// Stands in for DevExpress.XtraBars.BarItemLink (DevExpress WinForms): one appearance of a bar item in a bar or menu.
namespace DevExpress.XtraBars
{
    /// <summary>
    /// Places a BarItem in a bar, menu or sub-menu; several links may show the same item.
    /// </summary>
    public class BarItemLink
    {
        protected internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; set; }

        public string Caption => Item.Caption;
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarButtonItem item) : base(item)
        {
        }

        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    public class BarSubItemLink : BarItemLink
    {
        internal BarSubItemLink(BarSubItem item) : base(item)
        {
        }

        public new BarSubItem Item => (BarSubItem)base.Item;
    }

    public class BarCheckItemLink : BarItemLink
    {
        internal BarCheckItemLink(BarCheckItem item) : base(item)
        {
        }

        public new BarCheckItem Item => (BarCheckItem)base.Item;
    }

    public class BarDockingMenuItemLink : BarItemLink
    {
        internal BarDockingMenuItemLink(BarDockingMenuItem item) : base(item)
        {
        }

        public new BarDockingMenuItem Item => (BarDockingMenuItem)base.Item;
    }
}
