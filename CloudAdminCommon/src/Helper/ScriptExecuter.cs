using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using Microsoft.Data.SqlClient;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Runs SQL scripts embedded in an assembly against an environment's database server.
    /// Scripts are in MariaDB's dialect; a "DELIMITER x" line changes the statement end as in the
    /// mariadb client. $(DatabaseName), $(AccessUser) and $(AccessPassword) are replaced by the
    /// quoted database name, access user and password.
    /// </summary>
    public class ScriptExecuter
    {
        /// <summary>File name of the assembly holding the scripts, beside this one.</summary>
        public string AssemblyName { get; set; } = string.Empty;
        /// <summary>Put before each script name to form its resource name.</summary>
        public string RootNamespace { get; set; } = string.Empty;

        public string DatabaseServer { get; set; } = string.Empty;
        public string DatabaseName { get; set; } = string.Empty;
        public string DatabaseCreateUser { get; set; } = string.Empty;
        public string DatabaseCreatePassword { get; set; } = string.Empty;
        public SqlAuthTypes DatabaseCreateAuth { get; set; }
        public string DatabaseAccessUser { get; set; } = string.Empty;
        public string DatabaseAccessPassword { get; set; } = string.Empty;
        public SqlAuthTypes DatabaseAccessAuth { get; set; }

        public bool UseSSLEncryption { get; set; }
        public bool TrustServerCertificate { get; set; }
        public int ConnectionTimeout { get; set; }
        public string FailoverPartner { get; set; } = string.Empty;
        public string SPNServer { get; set; } = string.Empty;

        /// <summary>
        /// When set, ExecuteCreateDatabaseScripts run first on the server (no database selected).
        /// </summary>
        public bool ExecuteCreateDatabase { get; set; }
        public List<string> ExecuteCreateDatabaseScripts { get; } = new List<string>();
        /// <summary>Scripts run in the database DatabaseName.</summary>
        public List<string> ExecuteScripts { get; } = new List<string>();

        /// <summary>The error that ended the last run.</summary>
        public Exception ExecutionException { get; set; }

        /// <summary>
        /// Runs the scripts in order and reports progress (percent, script name) to worker when
        /// one is given. The first failing statement stops the run with Unknown_Error.
        /// </summary>
        public ScriptExecuteResults Start(BackgroundWorker worker)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(ScriptExecuter).Assembly.Location), AssemblyName));
                List<string> createScripts = ExecuteCreateDatabase ? ExecuteCreateDatabaseScripts : new List<string>();
                int total = createScripts.Count + ExecuteScripts.Count;
                int done = 0;

                RunScripts(assembly, createScripts, string.Empty, worker, ref done, total);
                RunScripts(assembly, ExecuteScripts, DatabaseName, worker, ref done, total);
                return ScriptExecuteResults.NoError;
            }
            catch (Exception ex)
            {
                ExecutionException = ex;
                return ScriptExecuteResults.Unknown_Error;
            }
        }

        private void RunScripts(Assembly assembly, List<string> scripts, string database, BackgroundWorker worker, ref int done, int total)
        {
            if (scripts.Count == 0)
            {
                return;
            }
            SqlConnection connection = new SqlConnection(SqlHelper.GetConnectionString(DatabaseServer, database, DatabaseCreateUser, DatabaseCreatePassword,
                DatabaseCreateAuth, UseSSLEncryption, TrustServerCertificate, ConnectionTimeout, FailoverPartner, false, SPNServer));
            connection.Open();
            try
            {
                foreach (string script in scripts)
                {
                    worker?.ReportProgress(done * 100 / total, script);
                    foreach (string statement in SplitStatements(ReadScript(assembly, script)))
                    {
                        using SqlCommand command = new SqlCommand();
                        command.Connection = connection;
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                    done++;
                }
            }
            finally
            {
                connection.Close();
            }
        }

        private string ReadScript(Assembly assembly, string script)
        {
            string resourceName = RootNamespace + script;
            using Stream stream = assembly.GetManifestResourceStream(resourceName)
                ?? throw new FileNotFoundException("Script " + resourceName + " not found in " + AssemblyName);
            using StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            return reader.ReadToEnd()
                .Replace("$(DatabaseName)", "`" + DatabaseName.Replace("`", "``") + "`")
                .Replace("$(AccessUser)", Quote(DatabaseAccessUser))
                .Replace("$(AccessPassword)", Quote(DatabaseAccessPassword));
        }

        private static string Quote(string value) => "'" + value.Replace("\\", "\\\\").Replace("'", "''") + "'";

        /// <summary>
        /// Splits a script at the current delimiter at a line end (";" until a DELIMITER line
        /// changes it). Lines starting with "--" outside a statement are skipped.
        /// </summary>
        internal static List<string> SplitStatements(string script)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            string delimiter = ";";
            foreach (string rawLine in script.Replace("\r\n", "\n").Split('\n'))
            {
                string line = rawLine.TrimEnd();
                if (current.Length == 0 && (line.Trim().Length == 0 || line.TrimStart().StartsWith("--")))
                {
                    continue;
                }
                if (current.Length == 0 && line.StartsWith("DELIMITER ", StringComparison.OrdinalIgnoreCase))
                {
                    delimiter = line.Substring(10).Trim();
                    continue;
                }
                if (line.EndsWith(delimiter, StringComparison.Ordinal))
                {
                    current.Append(line, 0, line.Length - delimiter.Length);
                    statements.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(line).Append('\n');
                }
            }
            if (current.ToString().Trim().Length > 0)
            {
                statements.Add(current.ToString());
            }
            return statements;
        }
    }
}
