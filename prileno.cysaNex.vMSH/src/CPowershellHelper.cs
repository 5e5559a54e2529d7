/*
 * Runs PowerShell scripts on a remote server over WinRM through a runspace pool kept in a static
 * dictionary, keyed by the server name, user name and password joined together. Init records the
 * connection details and registers an empty pool slot for that key. ExecuteCommands opens or
 * reopens the pool on every call, puts a module import script ahead of the caller's commands, runs
 * them and turns any error record into an exception. PrepareForSCVMM uses ExecuteCommand to relax
 * the session's execution policy and to check that the server answers Get-SCVMMServer, dropping
 * the pool when it returns nothing. Dispose closes the runspace and pool stored under the key.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Management.Automation.Runspaces;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;

namespace prileno.cysaNex.vMSH
{
    public class CPowershellHelper: IDisposable
    {
        public const bool USERUNSPACEPOOLS = true;
        /// <summary>
        /// Static, so every instance built with the same server, user and password shares one pool.
        /// A key maps to null until OpenRunspacePool creates the pool.
        /// </summary>
        private static Dictionary<string, RunspacePool> m_colRunspacePools = new Dictionary<string, RunspacePool>();

        /// <summary>
        /// Uses the same concatenated key as the pool dictionary. Entries are written only through
        /// the indexer's private setter.
        /// </summary>
        private static Dictionary<string, Runspace> m_colRunspaces = new Dictionary<string, Runspace>();
        /// <summary>
        /// Passed as the upper bound to CreateRunspacePool, whose lower bound is 1. With a bound of
        /// 2, a third concurrent invocation waits for a free runspace.
        /// </summary>
        private const int MAXAVAILABLERUNSPACES = 2;

        private const int MINOPENRUNSPACES = 2;

        private static int m_RSCount;

        private string m_Servername;

        private string m_Username;
        private string m_Password;

        private VirtualEnvironment m_VirtualEnvironment;

        public static Dictionary<string, RunspacePool> PSRunspacePools => m_colRunspacePools;

        [IndexerName("PSRunspace")]
        public Runspace this[int RSIndex = 0]
        {
            // RSIndex is ignored, so every index reads the same entry. Reading a key that was
            // never stored throws KeyNotFoundException.
            get => m_colRunspaces[m_Servername + m_Username + m_Password];
            private set => m_colRunspaces[m_Servername + m_Username + m_Password] = value;
        }

        /// <summary>
        /// Returns the whole shared dictionary, whatever RSIndex is.
        /// </summary>
        public static Dictionary<string, Runspace> PSRunspaces(int RSIndex = 0) => m_colRunspaces;

        public VirtualEnvironment VirtualEnvironment
        { 
            get => m_VirtualEnvironment;
            private set => m_VirtualEnvironment = value;
        }

        public string ConnectedAddress
        { 
            get => m_Servername;
            private set => m_Servername = value;
        }

        public string Username { get => m_Username; private set => m_Username = value; }
        public string Password { get => m_Password; private set => m_Password = value; }

        public RunspacePool PSRunspacePool 
        { 
            // Returns null for a key that AddRunspace registered but no pool has been created for
            // yet. Throws KeyNotFoundException for a key that is absent, for example after
            // PrepareForSCVMM has removed it.
            get => m_colRunspacePools[m_Servername + m_Username + m_Password];
            private set => m_colRunspacePools[m_Servername + m_Username + m_Password] = value;
        }

        public CPowershellHelper(VirtualEnvironment p_VirtualEnvironment)
        {
            Init(p_VirtualEnvironment);
        }

        public void Init(VirtualEnvironment p_VirtualEnvironment)
        {
            // AddRunspace must run first because it sets the fields that make up the dictionary
            // key used by every later member.
            AddRunspace(p_VirtualEnvironment.ServerAddress, p_VirtualEnvironment.Username, p_VirtualEnvironment.Password);
            m_VirtualEnvironment = p_VirtualEnvironment;
        }

        private void AddRunspace(string Servername, string Username, string Password)
        {
            m_Servername = Servername;

            m_Username = Username;
            m_Password = Password;

            // Registering null lets the PSRunspacePool getter return null instead of throwing on
            // the first OpenRunspacePool call. A pool already stored under the same key is kept
            // and reused.
            if (!m_colRunspacePools.ContainsKey(m_Servername + m_Username + m_Password))
            {
                m_colRunspacePools.Add(m_Servername + m_Username + m_Password, null);
            }
        }

        public bool PrepareForSCVMM()
        {
            bool result;

            try
            {
                Collection<PSObject> Executionpolicy = ExecuteCommand("Get-ExecutionPolicy");
                // Only the first result's text is compared. Scope Process limits the change to the
                // current remote session.
                if (Executionpolicy.Count > 0 && Executionpolicy[0].ToString() != "Unrestricted")
                {
                    ExecuteCommand("Set-ExecutionPolicy unrestricted -force -scope Process");
                }

                // The name is escaped for a single-quoted literal, so a'b is sent as 'a''b'. With
                // -ErrorAction Stop a lookup failure produces an error record, which
                // ExecuteCommands turns into an exception.
                Collection<PSObject> outputValues = ExecuteCommand("Get-SCVMMServer '" + CodeGeneration.EscapeSingleQuotedStringContent(m_Servername) + "' -ErrorAction Stop");

                if (outputValues == null || outputValues.Count == 0)
                {
                    // An empty reply closes the pool and removes its key. Afterwards the
                    // PSRunspacePool getter throws for this key until Init registers it again.
                    string poolKey = m_Servername + m_Username + m_Password;

                    RunspacePool pool;
                    if (PSRunspacePools.TryGetValue(poolKey, out pool))
                    {
                        pool.Close();
                        PSRunspacePools.Remove(poolKey);
                    }

                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public bool IsPowerShellAvailable()
        {
            // The probe runs only when a pool exists and reports the Opened state. Otherwise the
            // method returns false without contacting the server.
            if (PSRunspacePool != null && PSRunspacePool.RunspacePoolStateInfo.State == RunspacePoolState.Opened)
            {
                try
                {
                    using (PowerShell testPS = PowerShell.Create())
                    {
                        testPS.RunspacePool = PSRunspacePool;
                        // Get-Date serves as a cheap round trip. Any exception it raises is
                        // swallowed and the method returns false.
                        testPS.Commands.AddScript(@"Get-Date");
                        testPS.Invoke();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }

        public void OpenRunspacePool()
        {
            if (PSRunspacePool != null)
            {
                // Waits a single time for five seconds rather than looping. If the pool still
                // fails the availability check after that, it is closed and replaced below.
                if (PSRunspacePool.RunspacePoolStateInfo.State == RunspacePoolState.Opening)
                {
                    Thread.Sleep(5000);
                }

                if (IsPowerShellAvailable())
                {
                    return;
                }

                try
                {
                    // A failure while closing is ignored, and the reference is cleared either way
                    // so a fresh pool is built.
                    PSRunspacePool.Close();

                    PSRunspacePool = null;

                }
                catch (Exception ex)
                {
                    PSRunspacePool = null;
                }

            }

            SecureString passwd = new SecureString();
            // Copies the plain-text password into a SecureString one character at a time. A null
            // password throws NullReferenceException here.
            foreach (var item in m_Password)
            {
                passwd.AppendChar(item);
            }

            PSCredential psc = new PSCredential(m_Username, passwd);

            WSManConnectionInfo wsmanConn = new WSManConnectionInfo(new Uri(string.Format(@"http://{0}:5985/wsman", m_Servername)),
                                                                     @"http://schemas.microsoft.com/powershell/Microsoft.PowerShell",
                                                                     psc);
            wsmanConn.AuthenticationMechanism = AuthenticationMechanism.Kerberos;
            wsmanConn.ProxyAuthentication = AuthenticationMechanism.Negotiate;

            // The pool is created with 1 to MAXAVAILABLERUNSPACES runspaces, that is 1 to 2.
            PSRunspacePool = RunspaceFactory.CreateRunspacePool(1, MAXAVAILABLERUNSPACES, wsmanConn);

            // Opens synchronously. A connection failure throws to whoever called ExecuteCommands.
            PSRunspacePool.Open();
        }

        public void OpenRunspace()
        {
            // Follows the same pattern as OpenRunspacePool but for a single runspace built from
            // GetWSManConnectionInfo. The readiness check calls IsPowerShellAvailable, which tests
            // the pool.
            if (this[0] != null)
            {
                if (this[0].RunspaceStateInfo.State == RunspaceState.Opening)
                {
                    Thread.Sleep(5000);
                }

                if (IsPowerShellAvailable())
                {
                    return;
                }

                try
                {
                    this[0].Close();
                    this[0] = null;
                }
                catch (Exception ex)
                {
                    this[0] = null;
                }
            }

             this[0] = RunspaceFactory.CreateRunspace(GetWSManConnectionInfo());

            this[0].Open();
        }

        public void CloseRunspace()
        {
        }

        public Collection<PSObject> ExecuteCommand(string p_Command, bool p_ExpandEnvironmentVariables = false)
        {
            // Expansion uses this process's local environment, so %TEMP% is replaced with the
            // local value before the command is sent.
            if (p_ExpandEnvironmentVariables)
                p_Command = Environment.ExpandEnvironmentVariables(p_Command);

            return ExecuteCommands(new string[] { p_Command });
        }

        public Collection<PSObject> ExecuteCommands(string[] p_Commands)
        {
            // Runs before every command batch, and may close and rebuild the pool if the probe
            // fails.
            OpenRunspacePool();

            Collection<PSObject> outputResults;
            //--- create powershell with runspace
            using (var ps = PowerShell.Create())
            {
                ps.RunspacePool = PSRunspacePool;

                // The resource string is a format with a {0} placeholder that receives the module
                // name. The import script joins the same command collection as the caller's script
                // and runs in the same Invoke.
                ps.Commands.AddScript(string.Format(prileno.My.Resources.Resources.PSSC_ImportModule, "virtualmachinemanager"));
               
                // Commands are joined into one pipeline, so {"Get-SCVirtualMachine", "Select
                // Name"} becomes "Get-SCVirtualMachine|Select Name".
                ps.Commands.AddScript(string.Join("|", p_Commands));

                outputResults = ps.Invoke();

                // If some errors occur during execution
                var errRecords = ps.Streams.Error;
                // Any error record, even a non-terminating one, discards the output and throws.
                if (errRecords != null && errRecords.Count > 0)
                {
                    string sErrorMsg = string.Empty;
                    foreach (ErrorRecord errRecord in errRecords)
                    {
                        if (string.IsNullOrEmpty(sErrorMsg))
                        {
                            // The first record gives "Activity : Message". Each later record adds
                            // a newline, a dashed line and a newline before its own "Activity :
                            // Message".
                            sErrorMsg = string.Format("{0} : {1}", errRecord.CategoryInfo.Activity, errRecord.Exception.Message);
                        }
                        else
                        {
                            sErrorMsg += string.Format("{0}-------------------{0}{1} : {2}", Environment.NewLine, errRecord.CategoryInfo.Activity, errRecord.Exception.Message);
                        }
                    }
                    
                    throw new MSHPowerShellInvocationException(sErrorMsg);
                }
            }

            return outputResults;
        }



        /// <summary>
        /// Builds the same connection settings as OpenRunspacePool: Kerberos authentication,
        /// Negotiate for the proxy, and HTTP on port 5985. OpenRunspace is its caller.
        /// </summary>
        private WSManConnectionInfo GetWSManConnectionInfo()
        {
            SecureString passwd = new SecureString();
            foreach (var item in m_Password)
            {
                passwd.AppendChar(item);
            }

            PSCredential psc = new PSCredential(m_Username, passwd);

            WSManConnectionInfo wsmanConn = new WSManConnectionInfo(new Uri(string.Format(@"http://{0}:5985/wsman", m_Servername)),
                                                                     @"http://schemas.microsoft.com/powershell/Microsoft.PowerShell",
                                                                     psc);
            wsmanConn.AuthenticationMechanism = AuthenticationMechanism.Kerberos;
            wsmanConn.ProxyAuthentication = AuthenticationMechanism.Negotiate;

            return wsmanConn;
        }



        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // ContainsKey guards the read because the indexer getter throws for a missing
                    // key. Close errors are ignored.
                    if (m_colRunspaces.ContainsKey(m_Servername + m_Username + m_Password) && this[0] != null)
                    {
                        try 
                        {
                            this[0].Close();
                        }
                        catch (Exception ex)
                        { }
                    }
                    // The pool lives in a static dictionary, so closing it here also affects any
                    // other instance that uses the same server, user and password.
                    if ((PSRunspacePool != null))
                    {
                        try
                        {
                            PSRunspacePool.Close();
                        }
                        catch (Exception ex)
                        { }
                    }
                }
            }
            // Set even when disposing is false, so any later Dispose call does nothing.
            this.disposedValue = true;
        }

        // This code added by Visual Basic to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(ByVal disposing As Boolean) above.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
