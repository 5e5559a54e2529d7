/*
 * Parses the program's command line into typed properties by reflection: each switch name is
 * looked up as a public property of this class, ignoring case, and its value is converted by the
 * property's type. ReadArguments walks the arguments once and sets forwarded action switches and
 * bare file names aside. It hands the rest to SetValue and collects every argument that fails, so
 * all of them are reported together after the loop. ParseIds serves the id-list switches, and
 * SetValue keeps the derived members LoginIntegratedSet, SyncId and SyncMultipleIds in step with
 * what was given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The program's command line. Every switch is named like its property and written
    /// <c>-Name</c> (a flag) or <c>-Name:value</c>; names are matched without regard to case.
    /// The forwarded actions (<c>-OpenRdp:</c>, <c>-LoadLayout:</c>, <c>-QuickConnect</c>,
    /// <c>-Connect:</c>, <c>-Open:</c>, <c>-Find:</c>, <c>-Refresh</c>) are kept whole in
    /// <see cref="ActionCommand"/>, and a bare argument is the RDP file to open.
    /// </summary>
    public class CmdLineArguments
    {
        /// <summary>
        /// Lower-case names compared with the lower-cased switch name; a match stores the whole
        /// argument instead of setting a property.
        /// </summary>
        private static readonly string[] ActionCommands = { "openrdp", "loadlayout", "quickconnect", "connect", "open", "find", "refresh" };

        public string ActionCommand { get; set; } = string.Empty;
        public bool ActivateTrace { get; set; }
        public bool ActivateWebRequestTrace { get; set; }
        public string ConfigFile { get; set; } = string.Empty;
        public string DCS { get; set; } = string.Empty;
        public string EnvironmentName { get; set; } = string.Empty;
        public string ExportAction { get; set; } = string.Empty;
        public DateTime ExportEndDate { get; set; } = DateTime.MaxValue;
        public Guid ExportId { get; set; } = Guid.Empty;
        public string ExportOutputFile { get; set; } = string.Empty;
        public DateTime ExportStartDate { get; set; } = DateTime.MinValue;
        public bool ExtendedUpgrade { get; set; }
        public string ImportAction { get; set; } = string.Empty;
        public Guid ImportId { get; set; } = Guid.Empty;
        public string ImportLicenseFile { get; set; } = string.Empty;
        public string ImportOutputFile { get; set; } = string.Empty;
        public string ImportSourceFile { get; set; } = string.Empty;
        public bool LogSqlParameterOnError { get; set; }
        public string LoginDomain { get; set; } = string.Empty;
        public bool LoginIntegrated { get; set; }
        /// <summary>True when <c>-LoginIntegrated</c> was given, so that its value overrides the profile.</summary>
        public bool LoginIntegratedSet { get; set; }
        public string LoginMethod { get; set; } = string.Empty;
        public string LoginPassword { get; set; } = string.Empty;
        public bool LoginProfileWithoutDomain { get; set; }
        public bool LoginSubmit { get; set; }
        public string LoginUsername { get; set; } = string.Empty;
        public bool NoEnvironmentSwitch { get; set; }
        public bool NoVideoRecording { get; set; }
        public bool OnlyOneInstance { get; set; }
        public string OpenRdpFile { get; set; } = string.Empty;
        public string OptimizerExcludeSteps { get; set; } = string.Empty;
        public string OptimizerLogFile { get; set; } = string.Empty;
        public string OptimizerRunSteps { get; set; } = string.Empty;
        public string PassThrough { get; set; } = string.Empty;
        public string ProfileFile { get; set; } = string.Empty;
        public string QCDestination { get; set; } = string.Empty;
        public string QCPassword { get; set; } = string.Empty;
        public string QCPort { get; set; } = string.Empty;
        public string QCProtocol { get; set; } = string.Empty;
        public string QCUsername { get; set; } = string.Empty;
        public bool ReadOnly { get; set; }
        public bool ResetLayout { get; set; }
        public bool RunDataOptimzer { get; set; }
        public bool RunSilent { get; set; }
        public bool RunStoredProcUpgrade { get; set; }
        public bool RunUpgrade { get; set; }
        public string SetLicenseAutoCheck { get; set; } = string.Empty;
        public string SetLicenseUrl { get; set; } = string.Empty;
        public string SettingsFile { get; set; } = string.Empty;
        public string StartInstance { get; set; } = string.Empty;
        public string SyncAction { get; set; } = string.Empty;
        public bool SyncAll { get; set; }
        public string SyncDeleteOption { get; set; } = string.Empty;
        /// <summary>Ids (separated by ';' or ',') whose items a sync leaves out.</summary>
        public List<Guid> SyncExcludeIds { get; set; } = new List<Guid>();
        /// <summary>The first id of <c>-SyncId</c>; all of them are in <see cref="SyncMultipleIds"/>.</summary>
        public Guid SyncId { get; set; } = Guid.Empty;
        /// <summary>
        /// Filled only through -SyncId; ReadArguments rejects a -SyncMultipleIds switch given
        /// directly.
        /// </summary>
        public List<Guid> SyncMultipleIds { get; set; } = new List<Guid>();
        public string SyncOutputFile { get; set; } = string.Empty;
        public string SyncSourceFile { get; set; } = string.Empty;
        public string TestParam { get; set; } = string.Empty;
        public string TraceFile { get; set; } = string.Empty;
        public bool UpgradeCheckShowError { get; set; }
        public bool UpgradeSilent { get; set; }

        /// <summary>
        /// Fills the members from the arguments. Returns false when a switch is unknown or its
        /// value does not fit; the problem is reported (on the console in silent mode, otherwise
        /// in a message box) and the caller ends.
        /// </summary>
        public bool ReadArguments(string[] args)
        {
            List<string> errors = new List<string>();
            // Arguments are handled in order, so for a repeated switch or several bare file names
            // the last one wins; the id lists are the exception and accumulate.
            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(arg))
                    continue;

                // An argument that starts with neither '-' nor '/' is taken as the RDP file to
                // open.
                if (!arg.StartsWith("-") && !arg.StartsWith("/"))
                {
                    OpenRdpFile = arg;
                    continue;
                }

                string name = arg.Substring(1);
                string value = null;
                int sep = name.IndexOf(':');
                if (sep >= 0)
                {
                    value = name.Substring(sep + 1);
                    name = name.Substring(0, sep);
                }

                if (Array.IndexOf(ActionCommands, name.ToLowerInvariant()) >= 0)
                {
                    // The leading '/' or '-' becomes '-' and the value is kept, so /Connect:srv is
                    // stored as -Connect:srv; a later action replaces an earlier one.
                    ActionCommand = "-" + arg.Substring(1);
                    continue;
                }

                PropertyInfo prop = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // Members that ReadArguments or SetValue derive themselves cannot be set from the
                // command line and count as unknown.
                if (prop == null || prop.Name == nameof(ActionCommand) || prop.Name == nameof(LoginIntegratedSet) || prop.Name == nameof(SyncMultipleIds))
                {
                    errors.Add(arg);
                    continue;
                }

                try
                {
                    SetValue(prop, value);
                }
                catch (Exception)
                {
                    // A conversion that throws (a bad bool, date or id, or a missing value) marks
                    // only this argument as invalid, and parsing continues with the next one.
                    errors.Add(arg);
                }
            }

            if (errors.Count == 0)
                return true;

            string message = "Unknown or invalid command line argument: " + string.Join(" ", errors);
            // This check runs after the loop, so -RunSilent or -LoginSubmit anywhere on the line
            // sends the report to standard error instead of a message box.
            if (RunSilent || LoginSubmit)
                Console.Error.WriteLine(message);
            else
                MessageBox.Show(message, "Rocket Remote Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void SetValue(PropertyInfo prop, string value)
        {
            Type type = prop.PropertyType;
            if (type == typeof(bool))
            {
                // A flag without a value means true. With a value, Convert.ToBoolean accepts true
                // or false in any case and throws on anything else, so -ReadOnly:false clears the
                // flag and -ReadOnly:yes is an error.
                prop.SetValue(this, value == null || Convert.ToBoolean(value));
                if (prop.Name == nameof(LoginIntegrated))
                    LoginIntegratedSet = true;
            }
            else if (value == null)
            {
                // Every switch that is not a bool needs a value; ReadArguments catches the
                // exception and reports the argument.
                throw new ArgumentException(prop.Name);
            }
            else if (prop.Name == nameof(SyncId))
            {
                // -SyncId may name several ids; SyncId keeps the first, SyncMultipleIds all.
                List<Guid> ids = ParseIds(value);
                // Repeated -SyncId switches add to SyncMultipleIds, while SyncId reflects only the
                // first id of the last switch. For example, -SyncId:a;b gives SyncId a and
                // SyncMultipleIds [a, b], and a value with no ids leaves SyncId empty.
                SyncMultipleIds.AddRange(ids);
                SyncId = ids.Count > 0 ? ids[0] : Guid.Empty;
            }
            else if (type == typeof(string))
            {
                prop.SetValue(this, value);
            }
            else if (type == typeof(DateTime))
            {
                // Dates are read in the current culture, so the accepted format follows the
                // machine's regional settings.
                prop.SetValue(this, DateTime.Parse(value, CultureInfo.CurrentCulture));
            }
            else if (type == typeof(Guid))
            {
                prop.SetValue(this, new Guid(value));
            }
            else if (type == typeof(List<Guid>))
            {
                ((List<Guid>)prop.GetValue(this)).AddRange(ParseIds(value));
            }
        }

        private static List<Guid> ParseIds(string value)
        {
            List<Guid> ids = new List<Guid>();
            // Separators may be ';' or ',' and empty parts are skipped, so 'a;;b,' yields two ids.
            // A part that is not a valid Guid throws here, before the caller's AddRange, so a
            // failing switch adds no ids at all.
            foreach (string part in value.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                ids.Add(new Guid(part.Trim()));
            return ids;
        }
    }
}
