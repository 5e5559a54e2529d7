/*
 * Declares an internal class with no members.
 */
namespace CloudAdminPSModule.PSDataObjects {
    class RDSecurityGroupUser {
    }
}
