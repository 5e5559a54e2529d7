/*
 * Runs the web application's lifecycle hooks. At start it caches assembly details, several
 * settings, an embedded resource and a decrypted connection string in application state, then
 * starts a thread running CleanupTMessages. Session start, session end and unhandled errors are
 * written to the event log through unit_aspnetFunctions.LogEvent, with BuildRequestLog supplying a
 * shared header that reads assembly entries cached at start. Each cycle of the thread runs two
 * date-based cleanups, then the static CheckHitCollector, then waits about three minutes through
 * PerformWaitCycle. Both CheckHitCollector overloads read a server name from the database, query
 * that server through WMI, and write database rows depending on what comes back.
 */
using Microsoft.CSharp;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Xml.Serialization;
using System.IO;
using System.CodeDom;
using System.Threading;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO.Ports;
using System.Management;
using System.Management.Instrumentation;

using cyvatro.net;
using Microsoft.Win32;

namespace cyvatro.net
{
    /// <summary>
    /// HttpApplication subclass whose Application_ and Session_ handlers ASP.NET finds by name, so
    /// those method names must stay as they are.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {

        internal static Thread CleanupWorker;

        /// <summary>
        /// Any exception here is logged and then ends the process, so no request is served by an
        /// application whose state was not filled.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            try
            {

                //store some important information in the application variables.
                Application.Add(ResourceStrings.LookupString(2117566194), System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                // This entry and the version entry above are read by BuildRequestLog for every log
                // header; if either is missing, building that header throws.
                Application.Add(ResourceStrings.LookupString(2117539639), System.Reflection.Assembly.GetExecutingAssembly().GetName().ToString());
                // These five entries are stored under the same key that names the setting, so each
                // Application entry holds the value as it was read at start.
                Application.Add(ResourceStrings.LookupString(2117539609), unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117539609)));
                Application.Add(ResourceStrings.LookupString(2117561360), unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117561360)));
                Application.Add(ResourceStrings.LookupString(2117561664), unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117561664)));
                Application.Add(ResourceStrings.LookupString(2117558890), unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117558890)));
                Application.Add(ResourceStrings.LookupString(2117539071), unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117539071)));
                // Unlike the entries above, the key stored here differs from the name of the
                // resource that is read.
                Application.Add(ResourceStrings.LookupString(2117539014), unit_aspnetFunctions.GetEmbeddedResource(ResourceStrings.LookupString(2117538984)));

                // The setting is cipher text that RijndaelCipher decrypts into the database
                // connection string; a decryption failure lands in the catch below and ends the
                // process.
                string ApplicationID = unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117565061));
                string ConnectionString = new RijndaelCipher().Decrypt(ApplicationID);
                // Stored under the same key as the encrypted setting, so Application state holds
                // the decrypted value while the configuration keeps the encrypted one.
                Application.Add(ResourceStrings.LookupString(2117565061), ConnectionString);

                // Logged before the thread starts; the second message below is logged only after
                // Start returns without throwing.
                unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117538923), EventLogEntryType.Information, 0);

                //Start the cleanup thread
                ThreadStart ts = new ThreadStart(CleanupTMessages);
                // The thread runs CleanupTMessages, which loops with a wait of about three minutes
                // per cycle.
                Thread th = new Thread(ts);
                th.Start();

                unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117538891), EventLogEntryType.Information, 0);

            }
            catch (Exception x)
            {
                // With an inner exception, its full ToString text is written, keeping its stack
                // trace; the outer exception contributes only its message.
                if (x.InnerException != null)  unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117538842) + x.Message + Environment.NewLine + ResourceStrings.LookupString(2117539318) + x.InnerException.ToString() + Environment.NewLine + ResourceStrings.LookupString(2117539281), EventLogEntryType.Error, 95);
                else unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117538842) + x.Message + Environment.NewLine + ResourceStrings.LookupString(2117539281), EventLogEntryType.Error, 95);
                // Exit ends the whole process, not only the application start, using the same code
                // 95 that was passed to LogEvent above.
                Environment.Exit(95);
            }
        }

        /// <summary>
        /// Logs the shared header from BuildRequestLog plus the client host name, then stores a
        /// fixed initial value in the new session.
        /// </summary>
        protected void Session_Start(object sender, EventArgs e)
        {
            StringBuilder sb = BuildRequestLog();
            sb.Append('\n');
            sb.Append(string.Format(ResourceStrings.LookupString(2117539231), Request.UserHostName));
            unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), sb.ToString(), EventLogEntryType.Information, 5);
            // This key differs from the one BuildRequestLog and Session_End read, so storing it
            // does not by itself make Session_End log anything.
            Session.Add(ResourceStrings.LookupString(2117565822), ResourceStrings.LookupString(2117562224));
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_EndRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs for an exception not handled in a request: builds a detailed report, logs it as an
        /// error, then hands the request to an error page.
        /// </summary>
        protected void Application_Error(Object sender, EventArgs e)
        {
            Exception Error = Context.Error;

            StringBuilder sb = BuildRequestLog();

            //Additional informations
            sb.Append('\n');
            sb.Append(ResourceStrings.LookupString(2117539197) + Error.Message.ToString());
            // The inner exception gets both its message and its full ToString text, separated by
            // blank lines.
            if (Error.InnerException != null)
            {
                sb.Append('\n');
                sb.Append(Error.InnerException.Message);
                sb.Append('\n');
                sb.Append('\n');
                sb.Append(ResourceStrings.LookupString(2117539164) + Error.InnerException.ToString());
                sb.Append('\n');
                sb.Append('\n');
            }
            sb.Append(ResourceStrings.LookupString(2117539128) + Error.Source);
            sb.Append('\n');
            // Form and QueryString ToString give the request's name=value pairs in URL-encoded
            // form.
            sb.Append(ResourceStrings.LookupString(2117539082) + Request.Form.ToString());
            sb.Append('\n');
            sb.Append(ResourceStrings.LookupString(2117539078) + Request.QueryString.ToString());
            sb.Append('\n');
            sb.Append(ResourceStrings.LookupString(2117538539) + Error.TargetSite.ToString());
            sb.Append('\n');
            sb.Append(ResourceStrings.LookupString(2117538553) + Error.StackTrace);

            unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), sb.ToString(), EventLogEntryType.Error, 100);
            // Server.Transfer runs the looked-up page in place of the failed one within the same
            // request, so the client sees no redirect.
            Server.Transfer(ResourceStrings.LookupString(2117538511));
        }

        /// <summary>
        /// Builds the header shared by Session_Start and Application_Error: assembly name and
        /// version from application state, then client host name and address, then the value held
        /// under one session key when present.
        /// </summary>
        internal StringBuilder BuildRequestLog()
        {
            //General informations about the request
            StringBuilder sb = new StringBuilder();
            // Reads entries stored by Application_Start; this line is outside any try, so a
            // missing entry throws out of the method.
            sb.Append(Application[ResourceStrings.LookupString(2117539639)].ToString() + Environment.NewLine + Application[ResourceStrings.LookupString(2117566194)].ToString());
            sb.Append('\n');
            if (Request != null)
            {
                // Reading request details throws where no request is available in the current
                // context; the empty catch drops only these two lines and keeps the rest of the
                // header.
                try
                {
                    string UserHostAddress = string.Empty;
                    string UserHostName = string.Empty;
                    UserHostAddress = Request.UserHostAddress;
                    UserHostName = Request.UserHostName;

                    sb.Append(string.Format(ResourceStrings.LookupString(2117538519), UserHostName));
                    sb.Append('\n');
                    sb.Append(string.Format(ResourceStrings.LookupString(2117538493), UserHostAddress));
                    sb.Append('\n');
                }
                catch
                { }
            }
            // Reading Session throws where session state is not available in the current context;
            // the empty catch then leaves this line out.
            try
            {
                if (Session != null && Session[ResourceStrings.LookupString(2117561885)] != null)
                {
                    sb.Append(string.Format(ResourceStrings.LookupString(2117538433), Session[ResourceStrings.LookupString(2117561885)].ToString()));
                    sb.Append('\n');
                }
            }
            catch
            { }

            return sb;
        }

        /// <summary>
        /// Logs only when the session holds a value under the key BuildRequestLog also reads;
        /// Session_End runs outside any request, and this handler builds its own text instead of
        /// calling BuildRequestLog.
        /// </summary>
        protected void Session_End(Object sender, EventArgs e)
        {
            if (Session[ResourceStrings.LookupString(2117561885)] != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format(ResourceStrings.LookupString(2117538453), Session[ResourceStrings.LookupString(2117561885)].ToString()));
                unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), sb.ToString(), EventLogEntryType.Information, 5);
            }
        }

        /// <summary>
        /// Logs a fixed message when the application shuts down.
        /// </summary>
        protected void Application_End(Object sender, EventArgs e)
        {
            unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117538416), EventLogEntryType.Information, 0);
        }

        /// <summary>
        /// Waits Waittime seconds as a series of one-second sleeps: 180 gives 180 sleeps of 1000
        /// ms, about three minutes; zero or a negative value returns at once.
        /// </summary>
        public static void PerformWaitCycle(int Waittime)
        {
            int Counter = 1000; //1000ms
            for (int i = 0; i < Waittime; i++)
            {
                Thread.Sleep(Counter);
                if (!Thread.CurrentThread.IsAlive) return;
            }
        }

        /// <summary>
        /// Reads a server name from the first row of ServerCommand and, when it is not empty,
        /// attaches a WMI event watcher on that server; the method returns once the watcher has
        /// started, and events are handled later by the handler below.
        /// </summary>
        public void CheckHitCollector(bool EventQueryBased)
        {
            string ApplicationID = unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117565061));
            string ConnectionString = new RijndaelCipher().Decrypt(ApplicationID);
            DatabaseContext Db = new DatabaseContext(ConnectionString);
            // Close before Open lets Open run whether or not the connection is already open;
            // opening an open connection throws.
            Db.Connection.Close();
            Db.Connection.Open();

            System.Data.SqlClient.SqlDataReader myReader = Db.ServerCommand.ExecuteReader();
            // With no rows, reading the column below throws, and there is no catch here, so the
            // exception reaches the caller.
            myReader.Read();
            string ServerName = myReader[ResourceStrings.LookupString(2117538386)].ToString();
            // An empty name ends the method before any watcher is created.
            if (ServerName == string.Empty) return;

            string EventQueryText = ResourceStrings.LookupString(2117538343);
            // The looked-up format is filled with the server name read above to form the WMI scope
            // path.
            string ScopePath = string.Format(ResourceStrings.LookupString(2117538749), ServerName);
            ManagementEventWatcher watcher = new ManagementEventWatcher(new WqlEventQuery(EventQueryText));
            ManagementScope eventScope = new ManagementScope(ScopePath);
            // Connect throws if the server cannot be reached, before any handler is attached.
            eventScope.Connect();
            watcher.Scope = eventScope;

            // Runs once per arriving event, not on the caller's thread. It opens its own database
            // context and re-reads the server name instead of using the outer Db, and any failure
            // is logged as a warning instead of leaving the handler.
            watcher.EventArrived += (eventSender, eventArgs) =>
            {
                DatabaseContext EventDb = null;
                try
                {
                    string EventApplicationID = unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117565061));
                    string EventConnectionString = new RijndaelCipher().Decrypt(EventApplicationID);
                    EventDb = new DatabaseContext(EventConnectionString);
                    EventDb.Connection.Close();
                    EventDb.Connection.Open();

                    System.Data.SqlClient.SqlDataReader EventReader = EventDb.ServerCommand.ExecuteReader();
                    EventReader.Read();
                    string CollectorServer = EventReader[ResourceStrings.LookupString(2117538386)].ToString();
                    // An empty name ends handling of this event; the finally still closes the
                    // connection.
                    if (CollectorServer == string.Empty) return;
                    // The raw name is replaced by the result of DnsQuery, and that result is what
                    // gets written to the database.
                    CollectorServer = unit_aspnetFunctions.DnsQuery(CollectorServer);

                    // Only a property with the looked-up name whose value is an embedded object of
                    // the looked-up WMI class is acted on; other properties are skipped.
                    foreach (PropertyData property in eventArgs.NewEvent.Properties)
                    {
                        ManagementBaseObject instance = property.Value as ManagementBaseObject;
                        if (instance != null && property.Name == ResourceStrings.LookupString(2117538694) && instance.ClassPath.ClassName == ResourceStrings.LookupString(2117538665))
                        {
                            // The state is lower-cased and trimmed before the compare, so case and
                            // surrounding spaces do not change the branch; a null value throws and
                            // is logged by the catch.
                            string State = instance.Properties[ResourceStrings.LookupString(2117538685)].Value.ToString();
                            if (State.ToLower().Trim() != ResourceStrings.LookupString(2117538633))
                            {
                                // Close then Open also closes the reader opened above, which would
                                // otherwise keep the connection busy for the following command.
                                EventDb.Connection.Close();
                                EventDb.Connection.Open();
                                EventDb.Command.CommandText = ResourceStrings.LookupString(2117538651);
                                // Several parameters take a looked-up number passed through
                                // int.Parse and back to text, so "05" would become "5", and text
                                // that is not an integer throws and is logged as a warning.
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537833), int.Parse(ResourceStrings.LookupString(2117555396)).ToString());
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537849), DateTime.Now);
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117551002), int.Parse(ResourceStrings.LookupString(2117555396)).ToString());
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117564976), CollectorServer);
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537800), int.Parse(ResourceStrings.LookupString(2117555396)).ToString());
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537817), ResourceStrings.LookupString(2117561165));
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117563548), int.Parse(ResourceStrings.LookupString(2117561179)).ToString());
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538282), ResourceStrings.LookupString(2117561165));
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538297), ResourceStrings.LookupString(2117561165));
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538255), int.Parse(ResourceStrings.LookupString(2117561179)).ToString());
                                EventDb.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538265), int.Parse(ResourceStrings.LookupString(2117561179)).ToString());
                                EventDb.Command.ExecuteNonQuery();
                                EventDb.Connection.Close();
                            }
                            else
                            {
                                EventDb.Connection.Close();
                                EventDb.Connection.Open();
                                // In this branch a single command built with string.Format from
                                // the resolved server name is run, and no parameters are added.
                                EventDb.Command.CommandText = string.Format(ResourceStrings.LookupString(2117538221), CollectorServer);
                                EventDb.Command.ExecuteNonQuery();
                                EventDb.Connection.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117538132) + ex.Message, EventLogEntryType.Warning, 233);
                }
                finally
                {
                    // Closing here also covers the early return and any exception.
                    if (EventDb != null) EventDb.Connection.Close();
                }
            };
            // Start begins asynchronous delivery; events keep arriving after this method returns.
            watcher.Start();
        }

        /// <summary>
        /// Used by CleanupTMessages once per cycle: reads the same server name, runs a one-shot WMI
        /// query on that server, and for each returned object whose looked-up boolean property is
        /// false inserts a row unless a matching row already exists. Failures are logged as
        /// warnings instead of being thrown to the caller.
        /// </summary>
        public static void CheckHitCollector()
        {
            DatabaseContext Db = null;
            try
            {
                string ApplicationID = unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117565061));
                string ConnectionString = new RijndaelCipher().Decrypt(ApplicationID);
                Db = new DatabaseContext(ConnectionString);
                Db.Connection.Close();
                Db.Connection.Open();

                System.Data.SqlClient.SqlDataReader myReader = Db.ServerCommand.ExecuteReader();
                myReader.Read();
                string ServerName = myReader[ResourceStrings.LookupString(2117538386)].ToString();
                // This return still passes through the finally, which closes the connection.
                if (ServerName == string.Empty) return;

                ManagementScope _managementScope = new ManagementScope();

                // Create a query object and query scope.
                ObjectQuery objectQuery = new ObjectQuery(ResourceStrings.LookupString(2117537515));
                // The scope gets the name as read from the database; DnsQuery's result replaces
                // ServerName only afterwards and is used for the inserted row and the warning.
                _managementScope.Path.Server = ServerName;
                ServerName = unit_aspnetFunctions.DnsQuery(ServerName);

                ManagementObjectSearcher searcher = new ManagementObjectSearcher(_managementScope, objectQuery);
                bool NoCollectorFound = true;
                // Get runs the query against the server at this point; a connection failure throws
                // out to the outer catch.
                foreach (ManagementObject os in searcher.Get())
                {
                    // Each object has its own try, so one that fails is logged and the remaining
                    // objects are still processed.
                    try
                    {
                        // Set before any check, so an object that later fails still counts as
                        // found.
                        NoCollectorFound = false;
                        // bool.Parse accepts only true or false text, ignoring case and
                        // surrounding whitespace; other text, a null value or a missing property
                        // throws into the per-object catch.
                        if (!bool.Parse(os[ResourceStrings.LookupString(2117537443)].ToString()))
                        {
                            Db.Connection.Close();
                            Db.Connection.Open();
                            Db.Command.CommandText = ResourceStrings.LookupString(2117537469);
                            // Clear removes parameters left from an earlier object in this loop
                            // before the lookup parameter is added.
                            Db.Command.Parameters.Clear();
                            Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117556738), string.Format(ResourceStrings.LookupString(2117537395), ResourceStrings.LookupString(2117537326), ResourceStrings.LookupString(2117537330), ResourceStrings.LookupString(2117537326)));
                            System.Data.SqlClient.SqlDataReader myReader1 = Db.Command.ExecuteReader();
                            // The insert runs only when the lookup returns no rows, so an existing
                            // matching row prevents a second one.
                            if (!myReader1.HasRows)
                            {
                                // Closing the connection also ends the lookup reader, which would
                                // otherwise keep the connection busy for the insert.
                                Db.Connection.Close();
                                Db.Connection.Open();
                                Db.Command.CommandText = ResourceStrings.LookupString(2117538651);
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537833), int.Parse(ResourceStrings.LookupString(2117555396)).ToString());
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537849), DateTime.Now);
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117551002), int.Parse(ResourceStrings.LookupString(2117555396)).ToString());
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117564976), ServerName);
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537800), int.Parse(ResourceStrings.LookupString(2117555396)).ToString());
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117537817), ResourceStrings.LookupString(2117561165));
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117563548), int.Parse(ResourceStrings.LookupString(2117561179)).ToString());
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538282), ResourceStrings.LookupString(2117561165));
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538297), ResourceStrings.LookupString(2117561165));
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538255), int.Parse(ResourceStrings.LookupString(2117561179)).ToString());
                                Db.Command.Parameters.AddWithValue(ResourceStrings.LookupString(2117538265), int.Parse(ResourceStrings.LookupString(2117561179)).ToString());
                                Db.Command.ExecuteNonQuery();
                            }
                            
                            Db.Connection.Close();
                        }

                    }
                    catch (Exception ex)
                    {
                        unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117537292) + ex.Message, EventLogEntryType.Warning, 233);
                   }
                    
                }

                //No collector just the connection to the WMI.
                if (NoCollectorFound)  unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117537733) + ServerName, EventLogEntryType.Warning, 233);
                
            }
            catch(Exception ex)
            {
                // Failures outside the per-object try, such as a failed database read or WMI
                // query, end up here as one warning.
                unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117537724) + ex.Message, EventLogEntryType.Warning, 233);
            }
            finally
            {
                if (Db != null) Db.Connection.Close();
            }
        }

        /// <summary>
        /// Body of the thread started in Application_Start. Each cycle runs two cleanups with two
        /// day settings, then CheckHitCollector, then a wait of about 180 seconds.
        /// </summary>
        public static void CleanupTMessages()
        {
            while (true)
            {
            // A new context is built each cycle, so a connection from a failed cycle is not reused
            // by the next.
            DatabaseContext Db = null;
            try
            {
            string ApplicationID = unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117565061));
            string ConnectionString = new RijndaelCipher().Decrypt(ApplicationID);
            Db = new DatabaseContext(ConnectionString);
            Db.Connection.Open();
            // The setting is negated to get an offset into the past. For example, 7 becomes -7, so
            // rows older than now minus 7 days are affected. The log shows the negated number. A
            // setting that is not an integer throws here; that exception is logged and the cycle
            // goes on.
            int CleanDayOffSet = int.Parse(unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117537657))) * -1;
            DateTime CleanDate = DateTime.Now.AddDays(CleanDayOffSet);
            // The same cleanup command runs twice per cycle, each time with a different cutoff
            // date written into the same parameter.
            Db.CleanupCommand.Parameters[ResourceStrings.LookupString(2117543784)].Value = CleanDate;
            // The affected row count goes into the log message below together with the negated day
            // count.
            int RowEdited = Db.CleanupCommand.ExecuteNonQuery();

            unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117537627) + RowEdited.ToString() + ResourceStrings.LookupString(2117537577) + CleanDayOffSet.ToString(), EventLogEntryType.Information, 0);
            Db.Connection.Close();

            Db.Connection.Open();
            // Second cleanup: a different setting gives its own day count, negated the same way;
            // if the first step throws, this one is skipped for that cycle.
            CleanDayOffSet = int.Parse(unit_aspnetFunctions.GetApplicationSetting(ResourceStrings.LookupString(2117537555))) * -1;
            CleanDate = DateTime.Now.AddDays(CleanDayOffSet);
            Db.CleanupCommand.Parameters[ResourceStrings.LookupString(2117543784)].Value = CleanDate;
            RowEdited = Db.CleanupCommand.ExecuteNonQuery();

            unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ResourceStrings.LookupString(2117537627) + RowEdited.ToString() + ResourceStrings.LookupString(2117537010) + CleanDayOffSet.ToString(), EventLogEntryType.Information, 0);
            Db.Connection.Close();
            }
            catch (Exception ex)
            {
                // Only the message is logged; the loop then goes on with CheckHitCollector and the
                // wait.
                unit_aspnetFunctions.LogEvent(ResourceStrings.LookupString(2117538955), ResourceStrings.LookupString(2117538971), ex.Message, EventLogEntryType.Warning, 233);
            }
            finally
            {
                if (Db != null) Db.Connection.Close();
            }

            // Called outside the try, so it runs even when both cleanups failed; it handles its
            // own exceptions.
            CheckHitCollector();
            //Wait 3 minutes before we start again
            PerformWaitCycle(180);
            // The next cycle starts when the loop repeats.
            if (!Thread.CurrentThread.IsAlive) return;
            }

        }


    }
}
