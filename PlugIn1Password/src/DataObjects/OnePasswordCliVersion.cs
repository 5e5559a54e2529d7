/*
 * Version numbers equal the item indexes of the settings control's combo box.
 */
namespace PlugIn1Password.DataObjects
{
    public enum OnePasswordCliVersion
    {
        Version1x = 0,
        Version2x,
    }
}
