/*
 * Gives typed access to the strings of the Resources resource file; the ResourceManager is made on
 * first use and kept, and each property looks its string up by name for the current UI culture.
 */
namespace prileno.My.Resources
{
    /// <summary>
    /// The strings of the console controls, from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("prileno.My.Resources.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string SelectedBrowserNotActive
        {
            get { return ResourceManager.GetString("SelectedBrowserNotActive"); }
        }
    }
}
