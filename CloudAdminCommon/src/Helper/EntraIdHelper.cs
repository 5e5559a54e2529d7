// Stands in for the Microsoft Entra ID sign-in (MSAL token cache and interactive sign-in to
// Microsoft Graph): the sign-in service is not reachable here, so no account is ever signed in.
using System.Threading.Tasks;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;
using Microsoft.Graph;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Signs in to Microsoft Entra ID and gives the Microsoft Graph client of the signed-in account.
    /// </summary>
    public static class EntraIdHelper
    {
        private const string ServiceUnreachable = "The Microsoft Entra ID sign-in service cannot be reached from this computer.";

        /// <summary>
        /// The account already signed in for this application and tenant, without asking;
        /// null when there is none. Sign-in never completes here, so no account is cached.
        /// </summary>
        public static Task<Microsoft.Graph.Models.User> GetCachedAccount(string clientId, string tenantId, string[] scopes)
        {
            return Task.FromResult<Microsoft.Graph.Models.User>(null);
        }

        /// <summary>
        /// Signs in (asking the user unless silent) and returns the Graph client of the account;
        /// null when the sign-in does not complete. Here it reports that the sign-in service
        /// cannot be reached (unless silent) and returns null.
        /// </summary>
        public static Task<GraphServiceClient> GetGraphClient(EntraIdAppSettings appSettings, string[] scopes, bool forcePrompt, bool silent)
        {
            if (!silent)
            {
                XtraMessageBox.Show(ServiceUnreachable + "\r\nTenant: " + appSettings.TenantId + ", client id: " + appSettings.ClientId,
                    ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return Task.FromResult<GraphServiceClient>(null);
        }
    }
}
