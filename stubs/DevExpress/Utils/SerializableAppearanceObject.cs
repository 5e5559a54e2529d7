// Stands in for DevExpress.Utils.SerializableAppearanceObject (DevExpress WinForms): an appearance kept by designer code.
namespace DevExpress.Utils
{
    /// <summary>
    /// An AppearanceObject created by designer code (e.g. the states of an editor button).
    /// </summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
