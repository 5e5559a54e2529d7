/*
 * Names the three LDAP search scopes: the base object only, one level below it, or the whole
 * subtree.
 */
namespace CommonHelper.Directory
{
    public enum DirSearchType
    {
        Base,
        OneLevel,
        SubTree
    }
}
