/*
 * A plain holder pairing an id and display text with an optional tag object.
 */
namespace PlugIn1Password.DataObjects
{
    public class FolderItem
    {
        public string? Id = null;
        public string? Text = null;
        public object? Tag = null;
    }
}
