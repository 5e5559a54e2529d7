/*
 * Plain classes mirroring the JSON returned for clients. Property names use the snake_case keys,
 * so the serializer matches them without attributes, and Data nests a ClientConfiguration with one
 * class per configuration section. Fields whose shape varies or is not mapped are typed object,
 * and several classes are empty, so their content is dropped while the surrounding JSON still
 * deserializes.
 */
using System.Collections.Generic;

namespace PlugInRPort.DataObjects
{
    public class ClientData
    {
        public List<Datum> data { get; set; }

        public Meta meta { get; set; }
    }

    /// <summary>
    /// Empty, so each regex entry deserializes to an object with no data; in
    /// RemoteCommands.allow_regexp only the number of entries survives.
    /// </summary>
    public class AllowRegexp
    {
    }

    public class Client
    {
        public string server { get; set; }
        /// <summary>
        /// Typed object so any JSON value, whether null, an array or an object, is accepted as it
        /// comes instead of failing on a type mismatch.
        /// </summary>
        public object fallback_servers { get; set; }
        public long server_switchback_interval { get; set; }
        public string fingerprint { get; set; }
        public string auth { get; set; }
        public string proxy { get; set; }
        public string id { get; set; }
        public bool use_system_id { get; set; }
        public string name { get; set; }
        public bool use_hostname { get; set; }
        public List<object> tags { get; set; }
        public Labels labels { get; set; }
        public object remotes { get; set; }
        public object tunnel_allowed { get; set; }
        public bool allow_root { get; set; }
        public long updates_interval { get; set; }
        public string data_dir { get; set; }
        public string bind_interface { get; set; }
        public object proxy_url { get; set; }
        public object tunnels { get; set; }
        public string auth_user { get; set; }
        public string auth_pass { get; set; }
    }

    /// <summary>
    /// One property per top-level section of a client's configuration; each name must stay exactly
    /// as written for the JSON mapping to find its key.
    /// </summary>
    public class ClientConfiguration
    {
        public Client client { get; set; }
        public Connection connection { get; set; }
        public Logging logging { get; set; }
        public RemoteCommands remote_commands { get; set; }
        public RemoteScripts remote_scripts { get; set; }
        public Monitoring monitoring { get; set; }
        public FileReception file_reception { get; set; }
        public InterpreterAliases interpreter_aliases { get; set; }
        public InterpreterAliasesEncodings interpreter_aliases_encodings { get; set; }
    }

    public class Connection
    {
        /// <summary>
        /// Intervals and timeouts are long, so values above int's limit of 2,147,483,647 still fit.
        /// </summary>
        public long keep_alive { get; set; }
        public long keep_alive_timeout { get; set; }
        public int max_retry_count { get; set; }
        public long max_retry_interval { get; set; }
        public object headers { get; set; }
        public string hostname { get; set; }
        public bool watchdog_integration { get; set; }
        public HttpHeaders http_headers { get; set; }
    }

    /// <summary>
    /// Full description of one client: identity, operating system, hardware, connection state and
    /// addresses, plus its update status and configuration.
    /// </summary>
    public class Data
    {
        public string id { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string hostname { get; set; }
        public string os { get; set; }
        public string os_full_name { get; set; }
        public string os_version { get; set; }
        public string os_arch { get; set; }
        public string os_family { get; set; }
        public string os_kernel { get; set; }
        public string os_virtualization_system { get; set; }
        public string os_virtualization_role { get; set; }
        public int num_cpus { get; set; }
        public string cpu_family { get; set; }
        public string cpu_model { get; set; }
        public string cpu_model_name { get; set; }
        public string cpu_vendor { get; set; }
        /// <summary>
        /// Uses long, so totals above 2,147,483,647 do not overflow as they would in an int.
        /// </summary>
        public long mem_total { get; set; }
        public string timezone { get; set; }
        public string client_auth_id { get; set; }
        public string version { get; set; }
        public object disconnected_at { get; set; }
        /// <summary>
        /// Timestamps are kept as the raw strings from the JSON, not parsed into DateTime;
        /// disconnected_at is object so it can hold null or a string.
        /// </summary>
        public string last_heartbeat_at { get; set; }
        public string connection_state { get; set; }
        public List<string> ipv4 { get; set; }
        public List<string> ipv6 { get; set; }
        public List<object> tags { get; set; }
        public object allowed_user_groups { get; set; }
        public List<object> tunnels { get; set; }
        public UpdatesStatus updates_status { get; set; }
        public ClientConfiguration client_configuration { get; set; }
        public List<object> groups { get; set; }
        public Labels labels { get; set; }
    }

    public class File
    {
    }

    public class FileReception
    {
        /// <summary>
        /// The @ prefix lets the C# keyword protected serve as the property name, which the
        /// serializer maps to the key "protected".
        /// </summary>
        public List<string> @protected { get; set; }
        public bool enabled { get; set; }
    }

    public class HttpHeaders
    {
        /// <summary>
        /// The attribute is needed because the JSON key contains a hyphen, which a C# identifier
        /// cannot.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("User-Agent")]
        public List<string> UserAgent { get; set; }
    }

    public class InterpreterAliases
    {
        public string bash { get; set; }
        public string perl { get; set; }
        public string python2 { get; set; }
        public string python3 { get; set; }
    }

    public class InterpreterAliasesEncodings
    {
    }

    public class Labels
    {
        public string city { get; set; }
        public string country { get; set; }
    }

    public class LanCard
    {
        public string name { get; set; }
        public int max_speed { get; set; }
    }

    public class LogFile
    {
        /// <summary>
        /// Its type is empty, so only whether this object is present is kept, not its contents.
        /// </summary>
        public File File { get; set; }
    }

    public class Logging
    {
        public LogFile log_file { get; set; }
        public int log_level { get; set; }
    }

    public class Monitoring
    {
        public bool enabled { get; set; }
        public long interval { get; set; }
        public List<string> fs_type_include { get; set; }
        public object fs_path_exclude { get; set; }
        public bool fs_path_exclude_recurse { get; set; }
        public bool fs_identify_mountpoints_by_device { get; set; }
        public bool pm_enabled { get; set; }
        public bool pm_kerneltasks_enabled { get; set; }
        public int pm_max_number_processes { get; set; }
        public List<string> net_lan { get; set; }
        public object net_wan { get; set; }
        public LanCard lan_card { get; set; }
        public object wan_card { get; set; }
    }

    public class RemoteCommands
    {
        public bool enabled { get; set; }
        public int send_back_limit { get; set; }
        /// <summary>
        /// allow and order are plain string lists, while deny and deny_regexp use object elements
        /// so their entries keep whatever JSON shape they have.
        /// </summary>
        public List<string> allow { get; set; }
        public List<object> deny { get; set; }
        public List<string> order { get; set; }
        public List<AllowRegexp> allow_regexp { get; set; }
        public List<object> deny_regexp { get; set; }
    }

    public class RemoteScripts
    {
        public bool enabled { get; set; }
    }
}
