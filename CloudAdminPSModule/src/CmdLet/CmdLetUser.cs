/*
 * Provides two PowerShell cmdlets for Remote Desktop console users: one lists users matching
 * optional filters, the other sets two-factor authentication for one user. Both first check
 * CmdLetEnvironment.Connected and only warn and stop when it is false. Both then load every user
 * through DataAccessor.ConsoleUserGetAll, stop quietly on a null list, and write results via
 * TransformPSObjects.GetRDUser.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminPSModule.Helper;
using CloudAdminPSModule.Properties;

namespace CloudAdminPSModule.CmdLet
{
    public class CmdLetUser
    {
        #region Command:RDUserGetCommand
        /// <summary>
        /// Retrieve Remote Desktop users
        /// </summary> 
        [Cmdlet(VerbsCommon.Get, "RDUser")]
        public class RDUserGetCommand : PSCmdlet
        {
            [Parameter]
            public Guid UserId = Guid.Empty;
            [Parameter]
            public string Username = string.Empty;
            [Parameter]
            public string Domain = string.Empty;
            [Parameter]
            public string Sid = string.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Resources.NoEnvironmentConnected);
                    return;
                }

                List<ConsoleUser> consoleUsers = DataAccessor.ConsoleUserGetAll();
                if (consoleUsers == null)
                    return;

                foreach (ConsoleUser user in consoleUsers)
                {
                    // A filter applies only when its parameter differs from its default
                    // (Guid.Empty or an empty string), and all set filters must match. String
                    // comparisons are exact and case-sensitive, so Domain "corp" skips a user
                    // whose domain is "CORP".
                    if (!UserId.Equals(Guid.Empty) && !user.Id.Equals(UserId))
                        continue;

                    if (!string.IsNullOrEmpty(Username) && !user.Username.Equals(Username))
                        continue;

                    if (!string.IsNullOrEmpty(Domain) && !user.Domain.Equals(Domain))
                        continue;

                    if (!string.IsNullOrEmpty(Sid) && !user.Sid.Equals(Sid))
                        continue;

                    WriteObject(TransformPSObjects.GetRDUser(user), true);
                }
            }
        }
        #endregion

        #region Command:RDUser2FASetCommand
        /// <summary>
        /// Set two-factor authentication for a Remote Desktop user
        /// </summary> 
        [Cmdlet("Set", "RDUser2FA")]
        public class RDUser2FASetCommand : PSCmdlet
        {
            [Parameter]
            public Guid UserId = Guid.Empty;
            [Parameter]
            public bool Use2FA = false;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Resources.NoEnvironmentConnected);
                    return;
                }

                // Without a UserId the cmdlet changes nothing and writes nothing.
                if (UserId.Equals(Guid.Empty))
                    return;

                List<ConsoleUser> users = DataAccessor.ConsoleUserGetAll();

                if (users == null)
                    return;

                // Find returns the first user with this Id, or null if none matches, in which case
                // nothing is updated or output.
                ConsoleUser user = users.Find(cp => cp.Id.Equals(UserId));

                if (user != null)
                {
                    // Use2FA defaults to false, so calling with only UserId turns two-factor
                    // authentication off. The loaded object is changed, saved and then written
                    // out.
                    user.Use2FA = Use2FA;
                    DataAccessor.User2FAUpdate(user);

                    WriteObject(TransformPSObjects.GetRDUser(user), true);
                }
            }
        }
        #endregion
    }
}
