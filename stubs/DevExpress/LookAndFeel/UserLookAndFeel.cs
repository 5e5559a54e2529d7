// Stands in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress WinForms): the skin the application uses.
namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// The skin settings: only the skin and palette names are kept (the controls draw as Windows Forms).
    /// </summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string ActiveSkinName { get; private set; } = "Basic";

        public string ActiveSvgPaletteName { get; private set; } = string.Empty;

        public void SetSkinStyle(string skinName, string paletteName)
        {
            ActiveSkinName = string.IsNullOrEmpty(skinName) ? ActiveSkinName : skinName;
            ActiveSvgPaletteName = paletteName ?? string.Empty;
        }
    }
}
