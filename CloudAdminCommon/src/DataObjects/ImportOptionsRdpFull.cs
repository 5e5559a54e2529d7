using System.Globalization;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>The options of an import of .rdp files with the user interface culture of the importing thread.</summary>
    public class ImportOptionsRdpFull
    {
        public CultureInfo Culture { get; set; }
        public ImportOptionsRdp ImportOptionsRdp { get; set; }
    }
}
