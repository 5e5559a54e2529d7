// Stands in for DevExpress.Utils.Menu.DXMenuCheckItem (DevExpress WinForms): a menu item with a check mark.
namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A menu item whose check mark toggles on each click (raising CheckedChanged).
    /// </summary>
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem()
        {
            CheckOnClick = true;
        }

        public DXMenuCheckItem(string caption)
            : base(caption)
        {
            CheckOnClick = true;
        }

        public DXMenuCheckItem(string caption, bool check)
            : this(caption)
        {
            Checked = check;
        }
    }
}
