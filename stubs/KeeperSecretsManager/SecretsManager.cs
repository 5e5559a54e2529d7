// Stand-in for the Keeper Secrets Manager SDK, written from PlugInKeeper's calls. The
// configuration file (LocalConfigStorage) is JSON: "clientId" (set by InitializeStorage from the
// one-time access token) and "vault", the path of the local vault file. The vault file is JSON:
// "clientId" (the token it accepts), "folders" [{folderUid, parentUid, name}] and "records"
// [{recordUid, folderUid, type, title, notes, fields: {login, password, ...}}]. As in the SDK, a
// record's FolderUid is the shared folder (the top folder above its folder) and InnerFolderUid the
// sub-folder it sits in, null when it sits in the shared folder itself.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace SecretsManager
{
    /// <summary>The configuration kept in a local JSON file.</summary>
    public class LocalConfigStorage
    {
        private readonly string m_Path;

        public LocalConfigStorage(string path)
        {
            m_Path = path;
        }

        internal JObject Read()
        {
            return File.Exists(m_Path) ? JObject.Parse(File.ReadAllText(m_Path)) : new JObject();
        }

        internal void Write(JObject config)
        {
            File.WriteAllText(m_Path, config.ToString());
        }
    }

    public class SecretsManagerOptions
    {
        internal LocalConfigStorage Storage { get; }

        public SecretsManagerOptions(LocalConfigStorage storage, string queryFunction = null, bool allowUnverifiedCertificate = false, string proxyUrl = null)
        {
            Storage = storage;
        }
    }

    public class KeeperFolder
    {
        public string FolderUid { get; internal set; }
        public string ParentUid { get; internal set; }
        public string Name { get; internal set; }
    }

    public class KeeperRecordData
    {
        public string type { get; internal set; }
        public string title { get; internal set; }
        public string notes { get; internal set; }
    }

    public class KeeperRecord
    {
        internal JObject Fields { get; set; }
        public string RecordUid { get; internal set; }
        public string FolderUid { get; internal set; }
        public string InnerFolderUid { get; internal set; }
        public KeeperRecordData Data { get; internal set; }

        /// <summary>The value of the record's field of the type; an empty string where it has none.</summary>
        public object FieldValue(string fieldType)
        {
            return (string)Fields?[fieldType] ?? string.Empty;
        }
    }

    public class KeeperSecrets
    {
        public KeeperRecord[] Records { get; internal set; }
    }

    public static class SecretsManagerClient
    {
        /// <summary>Binds the configuration to the vault with the one-time access token.</summary>
        public static void InitializeStorage(LocalConfigStorage storage, string oneTimeToken)
        {
            JObject config = storage.Read();
            config["clientId"] = oneTimeToken;
            storage.Write(config);
        }

        public static Task<KeeperFolder[]> GetFolders(SecretsManagerOptions options)
        {
            return Task.FromResult(Vault(options)["folders"].Select(cp => new KeeperFolder { FolderUid = (string)cp["folderUid"], ParentUid = (string)cp["parentUid"], Name = (string)cp["name"] }).ToArray());
        }

        public static Task<KeeperSecrets> GetSecrets(SecretsManagerOptions options, string[] recordsFilter = null)
        {
            JObject vault = Vault(options);
            KeeperRecord[] records = vault["records"]
                .Where(cp => recordsFilter == null || recordsFilter.Contains((string)cp["recordUid"]))
                .Select(cp => new KeeperRecord
                {
                    RecordUid = (string)cp["recordUid"],
                    FolderUid = SharedFolder(vault, (string)cp["folderUid"]),
                    InnerFolderUid = SharedFolder(vault, (string)cp["folderUid"]) != (string)cp["folderUid"] ? (string)cp["folderUid"] : null,
                    Fields = cp["fields"] as JObject,
                    Data = new KeeperRecordData { type = (string)cp["type"], title = (string)cp["title"], notes = (string)cp["notes"] ?? string.Empty }
                }).ToArray();
            return Task.FromResult(new KeeperSecrets { Records = records });
        }

        /// <summary>The top folder above the folder (itself when it has no parent); null for none.</summary>
        private static string SharedFolder(JObject vault, string folderUid)
        {
            JToken folder;
            while ((folder = vault["folders"].FirstOrDefault(cp => (string)cp["folderUid"] == folderUid)) != null && (string)folder["parentUid"] != null)
                folderUid = (string)folder["parentUid"];
            return folderUid;
        }

        /// <summary>The vault the configuration names; refused when the configuration is not bound to it.</summary>
        private static JObject Vault(SecretsManagerOptions options)
        {
            JObject config = options.Storage.Read();
            string vaultFile = (string)config["vault"];
            if (string.IsNullOrEmpty(vaultFile) || !File.Exists(vaultFile))
                throw new InvalidOperationException("The configuration names no vault.");
            JObject vault = JObject.Parse(File.ReadAllText(vaultFile));
            if (string.IsNullOrEmpty((string)config["clientId"]) || (string)config["clientId"] != (string)vault["clientId"])
                throw new UnauthorizedAccessException("Signature is invalid: the configuration is not initialized for this vault.");
            return vault;
        }
    }
}
