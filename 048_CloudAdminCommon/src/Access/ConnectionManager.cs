using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Fixed ids of the root items every environment has (the item ids of the root folders
    /// in the navigation and layout trees) and of the internal web and help link items, and the
    /// measured height of the connection toolbar. The connecting itself is another part of
    /// this class.
    /// </summary>
    public partial class ConnectionManager
    {
        public static readonly Guid ID_CONNECTIONS_ROOT = new Guid("2D12D826-CB98-49B5-B054-9802FED29903");
        public static readonly Guid ID_CREDENTIALS_ROOT = new Guid("0B2D883D-8F58-46C4-8C7D-2AD5959C2479");
        public static readonly Guid ID_APPLICATIONS_ROOT = new Guid("DFFC21C1-A7BB-4949-9D9E-886DC54C2DA6");
        public static readonly Guid ID_FAVORITES_ROOT = new Guid("272BB917-D16A-4817-BA92-96131E84329E");
        public static readonly Guid ID_LAYOUTS_ROOT = new Guid("6EA85799-307E-47EA-8150-D9ADDF5FBFA4");
        public static readonly Guid ID_VIEWS_ROOT = new Guid("B7059FAC-61A9-4DFA-9D21-D1D2E02DA2AB");
        /// <summary>Item id of the connections that open internal web pages.</summary>
        public static readonly Guid ID_FOR_INTERNAL_WEBLINKS = new Guid("FFD0C766-535B-48BB-9212-D75266B85958");
        /// <summary>Item id of the connections that open the help.</summary>
        public static readonly Guid ID_FOR_INTERNAL_HELPLINKS = new Guid("D6BB309F-2882-4F8B-A034-897C50DE7065");

        /// <summary>Ids of all root items; these items cannot be moved, copied or deleted.</summary>
        public static readonly List<Guid> RootItems = new List<Guid>
        {
            ID_CONNECTIONS_ROOT, ID_CREDENTIALS_ROOT, ID_APPLICATIONS_ROOT, ID_FAVORITES_ROOT, ID_LAYOUTS_ROOT, ID_VIEWS_ROOT
        };

        /// <summary>Height of the connection toolbar, measured once per run.</summary>
        public static int CurrentToolbarHeight { get; set; }
        public static bool ToolbarHeightCalculated { get; set; }
    }
}
