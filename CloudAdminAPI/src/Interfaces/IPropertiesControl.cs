/*
 * Properties editor contract. Dock matches Control.Dock, so a Control subclass satisfies that
 * member without extra code.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControl
    {
        object Properties { get; set; }
        bool ReadOnly { set; }
        System.Windows.Forms.DockStyle Dock { get; set; }
    }
}
