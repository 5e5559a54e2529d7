/*
 * Checks that opening an RDP connection also starts the applications it names to run before and
 * after it, and that doing so logs no new error. Each application is a shell command that creates
 * a marker file in the test folder. The test connects to a local test server and then waits until
 * both marker files exist.
 */
using System;
using System.IO;
using System.Linq;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminConsole.Tests;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>The applications set to start with a connection.</summary>
    public class ExtAppTests
    {
        /// <summary>
        /// Adds an application item under the applications root that runs /bin/sh to create the
        /// marker file and then sleep for five seconds. The marker file appearing is the only sign
        /// the test uses that the application ran.
        /// </summary>
        private static BaseItem AddApplication(string name, string marker, bool integrate)
        {
            return MainWindow.AddItem(ConnectionManager.ID_APPLICATIONS_ROOT, NodeTypeIds.Application, name, NodeRolePropertyIds.ExtAppProperties,
                new ExtAppProperties { Filename = "/bin/sh", Arguments = "-c \"touch '" + marker + "'; sleep 5\"", TryToIntegrate = integrate, MaxWaitTimeIntegrate = 1 });
        }

        [Fact]
        public void ThePreAndPostApplicationsOfAConnectionStartWithIt()
        {
            using (Server server = new Server())
            {
                Rdp.Open("rdp-extapp", desktop =>
                {
                    // The message count is taken before anything is added, so the check at the end
                    // can skip older messages and look only at messages logged by this connection.
                    int messages = MessagesAccessor.Messages.GetAllMessages().Count;
                    string pre = Path.Combine(MainWindow.Folder, "pre"), post = Path.Combine(MainWindow.Folder, "post");
                    BaseItem vpn = AddApplication("vpn", pre, false);
                    // to be integrated: the window manager here cannot, so it keeps its own window
                    BaseItem tool = AddApplication("tool", post, true);
                    // The connection's pre/post page points at the two application items by id:
                    // vpn starts before the session and tool starts after it.
                    BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", server.Port, NodeRolePropertyIds.ConnectionPrePostApp, new ConnectionPrePostAppProperties { PreStartAppId = vpn.ItemId, PostStartAppId = tool.ItemId });

                    Rdp.DoubleClick(desktop, web.ItemId);
                    Rdp.Connected(Assert.Single(Rdp.Documents(web.ItemId)));
                    // This passes only once both shell commands have run, whatever order they ran
                    // in.
                    Rdp.WaitFor(() => File.Exists(pre) && File.Exists(post));
                    Assert.True(ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(true));
                    // Skip(messages) leaves out every message logged before the test began, so
                    // only errors raised while connecting can fail the test.
                    Assert.DoesNotContain(MessagesAccessor.Messages.GetAllMessages().Skip(messages), message => message.Type == MessageTypes.Error);
                });
            }
        }
    }
}
