/*
 * Holds directory child item property names as string constants, each equal to its identifier. The
 * class has default internal access, so only this assembly can use it.
 */
namespace prileno.cysaNex.vMSH
{
    class DirectoryChildItemPropertyNames
    {
        public const string Attributes = "Attributes";
        public const string CreationTimeUtc = "CreationTimeUtc";
        public const string Filename = "Filename";
        public const string LastAccessTimeUtc = "LastAccessTimeUtc";
        public const string LastWriteTimeUtc = "LastWriteTimeUtc";
        public const string Length = "Length";
        public const string LibraryServer = "LibraryServer";
        public const string ParentDirectory = "ParentDirectory";
        public const string VMHost = "VMHost";
    }
}
