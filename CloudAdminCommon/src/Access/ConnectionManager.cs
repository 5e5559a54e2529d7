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
        public static readonly Guid ID_CONNECTIONS_ROOT = new Guid("A49EC8A7-829D-4F7B-93CC-45212E2C2A0C");
        public static readonly Guid ID_CREDENTIALS_ROOT = new Guid("16C28A47-16AD-42B9-85BA-9DE886E1A1C9");
        public static readonly Guid ID_APPLICATIONS_ROOT = new Guid("547F8066-BB00-45C0-85B7-98B4F73B9477");
        public static readonly Guid ID_FAVORITES_ROOT = new Guid("DD8F83D8-5F59-4F4D-A164-71D47FD8ABF2");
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
