using CloudAdminAPI.Access;

namespace CloudAdminCommon
{
    /// <summary>Names used across the program.</summary>
    public static class Common
    {
        public static class Names
        {
            /// <summary>The product name shown in captions (e.g. of message boxes).</summary>
            public static string ProductName
            {
                get { return ProgramName.Fullname; }
            }
        }
    }
}
