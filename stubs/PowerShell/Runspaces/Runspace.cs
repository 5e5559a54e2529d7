// Stands in for System.Management.Automation.Runspaces: the runspace that holds a session's variables and
// imported cmdlets, runspace pools and the WSMan connection of a remote one. No remoting is had here: a runspace
// on another computer opens when its name resolves and runs the modules imported into it (by name, from beside
// the program) in-process; it starts no executable.
using System.Collections.Generic;

namespace System.Management.Automation.Runspaces
{
    public enum RunspaceState
    {
        BeforeOpen,
        Opening,
        Opened,
        Closed,
    }

    public enum RunspacePoolState
    {
        BeforeOpen,
        Opening,
        Opened,
        Closed,
    }

    public sealed class RunspaceStateInfo
    {
        internal RunspaceStateInfo(RunspaceState state)
        {
            State = state;
        }

        public RunspaceState State { get; }
    }

    public sealed class RunspacePoolStateInfo
    {
        internal RunspacePoolStateInfo(RunspacePoolState state)
        {
            State = state;
        }

        public RunspacePoolState State { get; }
    }

    public enum AuthenticationMechanism
    {
        Default,
        Negotiate,
        Kerberos,
    }

    public sealed class WSManConnectionInfo
    {
        public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential)
        {
            ComputerName = uri.Host;
            Credential = credential;
        }

        public string ComputerName { get; }

        public PSCredential Credential { get; }

        public AuthenticationMechanism AuthenticationMechanism { get; set; }

        public AuthenticationMechanism ProxyAuthentication { get; set; }
    }

    public sealed class Runspace : IDisposable
    {
        internal Runspace(WSManConnectionInfo connectionInfo)
        {
            ConnectionInfo = connectionInfo;
        }

        public WSManConnectionInfo ConnectionInfo { get; }

        /// <summary>
        /// The runspace the pipeline on this thread runs in.
        /// </summary>
        [ThreadStatic]
        public static Runspace DefaultRunspace;

        /// <summary>
        /// The session's variables ($name), by name regardless of case.
        /// </summary>
        internal Dictionary<string, object> Variables { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The cmdlet classes imported by Import-Module, by their Verb-Noun name.
        /// </summary>
        internal Dictionary<string, Type> Cmdlets { get; } = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public RunspaceStateInfo RunspaceStateInfo { get; private set; } = new RunspaceStateInfo(RunspaceState.BeforeOpen);

        public void Open()
        {
            if (ConnectionInfo != null)
            {
                try
                {
                    System.Net.Dns.GetHostAddresses(ConnectionInfo.ComputerName);
                }
                catch (Exception ex)
                {
                    throw new RuntimeException(string.Format("Connecting to remote server {0} failed with the following error message : The WinRM client cannot process the request because the server name cannot be resolved.", ConnectionInfo.ComputerName), ex, "PSSessionStateBroken", ErrorCategory.OpenError);
                }
            }

            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Opened);
        }

        public void Close()
        {
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Closed);
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class RunspacePool
    {
        internal RunspacePool(WSManConnectionInfo connectionInfo)
        {
            Runspace = new Runspace(connectionInfo);
        }

        /// <summary>
        /// The session the pool's commands run in.
        /// </summary>
        internal Runspace Runspace { get; }

        public RunspacePoolStateInfo RunspacePoolStateInfo { get; private set; } = new RunspacePoolStateInfo(RunspacePoolState.BeforeOpen);

        public void Open()
        {
            Runspace.Open();
            RunspacePoolStateInfo = new RunspacePoolStateInfo(RunspacePoolState.Opened);
        }

        public void Close()
        {
            Runspace.Close();
            RunspacePoolStateInfo = new RunspacePoolStateInfo(RunspacePoolState.Closed);
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() => new Runspace(null);

        public static Runspace CreateRunspace(WSManConnectionInfo connectionInfo) => new Runspace(connectionInfo);

        public static RunspacePool CreateRunspacePool(int minRunspaces, int maxRunspaces, WSManConnectionInfo connectionInfo) => new RunspacePool(connectionInfo);
    }
}
