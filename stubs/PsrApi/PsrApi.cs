// Stand-in for the Password Secure SDK (PsrApi), which is not to be had. The server at a host is a
// local file, LocalApplicationData/PsrApi/<host>.json (':' in the host as '_'), that a test seeds:
// { "Databases": { "<name>": { "Users": { "<user>": "<password>" }, "Codes": { "<user>": "<second-factor code>" },
//   "Containers": [ { "Id": "<guid>", "Type": "Login", "Items": [ { "Name": "...", "Value": "...", "Type": "Text|Password" } ] } ] } } }
// A log-in names database and user and answers the password field (and the code field of a user with a code);
// a wrong one fails as the SDK's log-in does.
// Only the members PlugInPasswordSafe calls.
using Newtonsoft.Json;
using PsrApi.Data;
using PsrApi.Data.Behaviours;
using PsrApi.Data.Enums;
using PsrApi.Internals.AuthFlow.Data;
using PsrApi.Managers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PsrApi
{
    public class PsrApi
    {
        public PsrApi(string host)
        {
            Host = host;
            AuthenticationManagerV2 = new AuthenticationManagerV2(this);
            ContainerManager = new ContainerManager(this);
        }

        public string Host { get; }

        public PsrSessionState SessionState { get; internal set; } = PsrSessionState.LoggedOut;

        public event EventHandler SessionExpired;

        public AuthenticationManagerV2 AuthenticationManagerV2 { get; }

        public ContainerManager ContainerManager { get; }

        internal ServerDatabase Database { get; set; }

        internal ServerDatabase CheckSession()
        {
            if (SessionState != PsrSessionState.LoggedIn)
                throw new InvalidOperationException("The session is not logged in.");
            return Database;
        }

        internal static Server ReadServer(string host)
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PsrApi", host.Replace(':', '_') + ".json");
            if (!File.Exists(file))
                throw new IOException("The server " + host + " cannot be reached.");
            return JsonConvert.DeserializeObject<Server>(File.ReadAllText(file));
        }
    }

    internal class Server
    {
        public Dictionary<string, ServerDatabase> Databases { get; set; } = new Dictionary<string, ServerDatabase>(StringComparer.OrdinalIgnoreCase);
    }

    internal class ServerDatabase
    {
        public Dictionary<string, string> Users { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, string> Codes { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public List<ServerContainer> Containers { get; set; } = new List<ServerContainer>();
    }

    internal class ServerContainer
    {
        public Guid Id { get; set; }
        public PsrContainerType Type { get; set; }
        public List<ServerItem> Items { get; set; } = new List<ServerItem>();
    }

    internal class ServerItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public PsrContainerItemType Type { get; set; }
    }
}

namespace PsrApi.Data.Enums
{
    public enum PsrSessionState { LoggedOut, LoggedIn }

    public enum PsrContainerType { Login, Document }

    public enum PsrContainerItemType { Text, Password }
}

namespace PsrApi.Data
{
    public class PsrContainer
    {
        public Guid Id { get; set; }
        public List<PsrContainerItem> Items { get; set; } = new List<PsrContainerItem>();
    }

    /// <summary>A field of a container; the value of a password field stays encrypted until DecryptContainerItem.</summary>
    public class PsrContainerItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public PsrContainerItemType ContainerItemType { get; set; }
        internal string Secret { get; set; }
    }

    public class PsrContainerListFilter
    {
        public PsrContainerType ContainerType { get; set; }
    }
}

namespace PsrApi.Data.Behaviours
{
    /// <summary>One way of answering an authentication step.</summary>
    public abstract class PsrAuthenticationRequirement
    {
    }

    /// <summary>An authentication step and the ways it may be answered.</summary>
    public class PsrRequirement
    {
        public List<PsrAuthenticationRequirement> PossibleRequirements { get; } = new List<PsrAuthenticationRequirement>();
    }
}

namespace PsrApi.Internals.AuthFlow.Data
{
    public class DynamicFillableAuthentication : PsrAuthenticationRequirement
    {
        public List<DynamicField> Fields { get; } = new List<DynamicField>();
    }

    public class DynamicField
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

namespace PsrApi.Managers
{
    public class AuthenticationManagerV2
    {
        private readonly PsrApi m_Api;

        internal AuthenticationManagerV2(PsrApi api) { m_Api = api; }

        public AuthenticationFlow StartNewAuthentication(string database, string username)
        {
            return new AuthenticationFlow(m_Api, database, username);
        }

        public Task Logout()
        {
            m_Api.SessionState = PsrSessionState.LoggedOut;
            m_Api.Database = null;
            return Task.CompletedTask;
        }
    }

    public class AuthenticationFlow
    {
        private readonly PsrApi m_Api;
        private readonly string m_Database;
        private readonly string m_Username;
        private ServerDatabase m_Db;

        internal AuthenticationFlow(PsrApi api, string database, string username)
        {
            m_Api = api;
            m_Database = database;
            m_Username = username;
        }

        public bool IsAuthenticated { get; private set; }

        public Task StartLogin()
        {
            try
            {
                var server = PsrApi.ReadServer(m_Api.Host);
                if (!server.Databases.TryGetValue(m_Database ?? "", out m_Db))
                    throw new InvalidOperationException("The database " + m_Database + " does not exist.");
                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
        }

        public PsrRequirement GetNextRequirement()
        {
            var requirement = new PsrRequirement();
            var password = new DynamicFillableAuthentication();
            password.Fields.Add(new DynamicField { Key = "Password" });
            if (m_Db != null && m_Db.Codes.ContainsKey(m_Username ?? ""))
                password.Fields.Add(new DynamicField { Key = "Code" });
            requirement.PossibleRequirements.Add(password);
            return requirement;
        }

        public Task Authenticate(PsrAuthenticationRequirement requirement)
        {
            string password = (requirement as DynamicFillableAuthentication)?.Fields.FirstOrDefault(f => f.Key == "Password")?.Value;
            string code = (requirement as DynamicFillableAuthentication)?.Fields.FirstOrDefault(f => f.Key == "Code")?.Value;
            if (m_Db == null || !m_Db.Users.TryGetValue(m_Username ?? "", out string known) || known != password
                || (m_Db.Codes.TryGetValue(m_Username ?? "", out string knownCode) && knownCode != code))
                return Task.FromException(new UnauthorizedAccessException("The login failed: wrong user name or password."));
            IsAuthenticated = true;
            m_Api.Database = m_Db;
            m_Api.SessionState = PsrSessionState.LoggedIn;
            return Task.CompletedTask;
        }
    }

    public class ContainerManager
    {
        private readonly PsrApi m_Api;

        internal ContainerManager(PsrApi api) { m_Api = api; }

        public Task<PsrContainerListFilter> GetContainerListFilter(PsrContainerType type, bool useCache)
        {
            m_Api.CheckSession();
            return Task.FromResult(new PsrContainerListFilter { ContainerType = type });
        }

        public Task<IEnumerable<PsrContainer>> GetContainerList(PsrContainerType type, PsrContainerListFilter filter)
        {
            var db = m_Api.CheckSession();
            return Task.FromResult(db.Containers.Where(c => c.Type == type).Select(ToContainer).ToList().AsEnumerable());
        }

        public Task<PsrContainer> GetContainer(Guid id)
        {
            var db = m_Api.CheckSession();
            var container = db.Containers.FirstOrDefault(c => c.Id == id);
            if (container == null)
                throw new KeyNotFoundException("The container " + id + " does not exist.");
            return Task.FromResult(ToContainer(container));
        }

        public Task<string> DecryptContainerItem(PsrContainerItem item, string reason)
        {
            m_Api.CheckSession();
            return Task.FromResult(item.Secret);
        }

        private static PsrContainer ToContainer(ServerContainer c)
        {
            return new PsrContainer
            {
                Id = c.Id,
                Items = c.Items.Select(i => new PsrContainerItem
                {
                    Name = i.Name,
                    ContainerItemType = i.Type,
                    Value = i.Type == PsrContainerItemType.Password ? string.Empty : i.Value,
                    Secret = i.Type == PsrContainerItemType.Password ? i.Value : null
                }).ToList()
            };
        }
    }
}
