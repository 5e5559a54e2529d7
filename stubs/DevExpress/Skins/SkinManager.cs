// Stands in for DevExpress.Skins.SkinManager (DevExpress WinForms): switches skinning on.
namespace DevExpress.Skins
{
    /// <summary>
    /// Whether forms are drawn with the skin (kept as set; forms draw as Windows Forms).
    /// </summary>
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }

        public static void EnableFormSkins()
        {
            FormSkinsEnabled = true;
        }
    }
}
