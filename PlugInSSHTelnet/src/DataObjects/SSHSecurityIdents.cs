/*
 * Exposes one shared string identifier, named KeyFileAdmin.
 */
namespace PlugInSSHTelnet.DataObjects
{
    public static class SSHSecurityIdents
    {
        public static string KeyFileAdmin = "SSHKeyFileAdmin";
    }
}
