namespace PlugInICA.Controls
{
    partial class ICAClientControl
    {
        /// <summary>
        /// The ICA client, created by InitializeICAClient; null when the client could not be created.
        /// </summary>
        private MyAxICAClient axICAClient;
    }
}
