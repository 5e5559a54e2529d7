// Stands in for DevExpress.XtraBars.BarManagerCategory (DevExpress WinForms): a named group of bar items.
using System;

namespace DevExpress.XtraBars
{
    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; }

        public Guid Guid { get; }
    }
}
