/*
 * Declares a public class with no members or cmdlets.
 */
namespace CloudAdminPSModule.CmdLet {
    public class CmdLetPropertiesFolderCyberark {

    }
}
