// Stands in for the remote content server's data: users, logons, workspaces and their content, loaded from the seed file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace ContentServer
{
    /// <summary>
    /// Whole server state. The seed file is this class serialized; what is not in the seed is built at run time.
    /// Callers lock the instance around every read or change.
    /// </summary>
    [XmlRoot("serverSeed")]
    public class Store
    {
        [XmlArray("systemSettings")]
        [XmlArrayItem("setting")]
        public List<NameValue> SystemSettings = new List<NameValue>();

        /// <summary>
        /// Values the CGL configuration call hands out (PM_BATCH_LIMIT and the like).
        /// </summary>
        [XmlArray("configValues")]
        [XmlArrayItem("config")]
        public List<NameValue> ConfigValues = new List<NameValue>();

        [XmlArray("users")]
        [XmlArrayItem("user")]
        public List<Account> Users = new List<Account>();

        [XmlArray("workspaces")]
        [XmlArrayItem("workspace")]
        public List<Workspace> Workspaces = new List<Workspace>();

        /// <summary>
        /// Business groups of the organizations, each with the templates its users create workspaces from.
        /// </summary>
        [XmlArray("businessGroups")]
        [XmlArrayItem("businessGroup")]
        public List<BusinessGroup> BusinessGroups = new List<BusinessGroup>();

        [XmlArray("workingSets")]
        [XmlArrayItem("workingSet")]
        public List<WorkingSet> WorkingSets = new List<WorkingSet>();

        /// <summary>
        /// The sites of the SharePoint site collection the client can browse and upload from.
        /// </summary>
        [XmlArray("sharePoint")]
        [XmlArrayItem("site")]
        public List<SharePointWeb> SharePointSites = new List<SharePointWeb>();

        [XmlArray("updates")]
        [XmlArrayItem("application")]
        public List<UpdateRelease> Updates = new List<UpdateRelease>();

        [XmlAttribute("manifestPath")]
        public string ManifestPath = "/updates/UpdateManifest.xml";

        [XmlAttribute("sessionTimeoutMinutes")]
        public int SessionTimeoutMinutes = 60;

        /// <summary>
        /// Whether the identity service's new authentication is in use; when false the programs
        /// sign in on the older route (password logon, or client id and secret for service users).
        /// </summary>
        [XmlAttribute("newAuth")]
        public bool NewAuth;

        /// <summary>
        /// The update messages each client name's programs read beside the manifest.
        /// </summary>
        [XmlArray("updateMessages")]
        [XmlArrayItem("client")]
        public List<ClientUpdateMessages> UpdateMessages = new List<ClientUpdateMessages>();

        /// <summary>
        /// What the maintenance script announces: a message, work in progress, and its window.
        /// </summary>
        [XmlElement("maintenance")]
        public Maintenance Maintenance = new Maintenance();

        [XmlIgnore]
        public List<Logon> Logons = new List<Logon>();

        /// <summary>
        /// The folder of the seed file; release packages are kept in its updates/builds folder.
        /// </summary>
        [XmlIgnore]
        public string Folder;

        [XmlIgnore]
        public List<Batch> Batches = new List<Batch>();

        private long lastId;

        public static Store Load(string path)
        {
            Store store;
            using (FileStream stream = File.OpenRead(path))
            {
                store = (Store)new XmlSerializer(typeof(Store)).Deserialize(stream);
            }
            store.Folder = Path.GetDirectoryName(Path.GetFullPath(path));
            store.Prepare();
            return store;
        }

        /// <summary>
        /// Links the loaded objects and starts new ids above every seeded one.
        /// </summary>
        private void Prepare()
        {
            long maxId = 1000;
            foreach (Account account in Users)
            {
                maxId = Math.Max(maxId, account.Id);
            }
            List<Workspace> all = Workspaces.Concat(BusinessGroups.SelectMany(g => g.Templates)).ToList();
            foreach (BusinessGroup group in BusinessGroups)
            {
                maxId = Math.Max(maxId, group.Id);
            }
            foreach (WorkingSet set in WorkingSets)
            {
                maxId = Math.Max(maxId, set.Id);
            }
            foreach (Workspace workspace in all)
            {
                maxId = Math.Max(maxId, workspace.Id);
                foreach (Footer footer in workspace.Footers)
                {
                    maxId = Math.Max(maxId, Math.Max(footer.Id, footer.ImageId));
                }
                foreach (Participant participant in workspace.Participants)
                {
                    maxId = Math.Max(maxId, participant.Id);
                }
                foreach (Group group in workspace.Groups)
                {
                    maxId = Math.Max(maxId, group.Id);
                }
                foreach (Folder folder in workspace.Folders)
                {
                    maxId = Math.Max(maxId, folder.Id);
                }
                foreach (Document document in workspace.Documents)
                {
                    maxId = Math.Max(maxId, document.Id);
                    document.PrepareContent();
                }
                foreach (FieldDefinition field in workspace.FieldDefinitions)
                {
                    maxId = Math.Max(maxId, field.Id);
                    foreach (FieldOption option in field.Options)
                    {
                        maxId = Math.Max(maxId, option.Id);
                    }
                }
                workspace.Renumber();
            }
            lastId = maxId;
        }

        public long NewId()
        {
            return ++lastId;
        }

        public string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }

        public Account FindUser(long id)
        {
            return Users.FirstOrDefault(u => u.Id == id);
        }

        public Account FindUser(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return null;
            }
            return Users.FirstOrDefault(u => string.Equals(u.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Workspace FindWorkspace(string id)
        {
            long workspaceId;
            if (!long.TryParse(id, out workspaceId))
            {
                return null;
            }
            return Workspaces.FirstOrDefault(w => w.Id == workspaceId && !w.Deleted);
        }

        /// <summary>
        /// The template with the given id when a business group of the user's organization offers it; else null.
        /// </summary>
        public Workspace FindTemplate(string id, Account account)
        {
            long templateId;
            if (account == null || !long.TryParse(id, out templateId))
            {
                return null;
            }
            return GroupsOf(account).SelectMany(g => g.Templates).FirstOrDefault(t => t.Id == templateId);
        }

        public IEnumerable<BusinessGroup> GroupsOf(Account account)
        {
            return BusinessGroups.Where(g => account != null && g.OrganizationId == account.OrganizationId);
        }

        public string SystemSetting(string name)
        {
            NameValue setting = SystemSettings.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            return setting != null ? setting.Value : null;
        }

        public Logon StartLogon(Account account)
        {
            Logon logon = new Logon();
            logon.UserId = account.Id;
            logon.GlobalSessionId = NewToken();
            logon.SessionToken = NewToken();
            logon.CsfToken = NewToken();
            logon.LastUsed = DateTime.UtcNow;
            Logons.Add(logon);
            return logon;
        }

        /// <summary>
        /// The live logon any of the given tokens belongs to, or null.
        /// </summary>
        public Logon FindLogon(IEnumerable<string> tokens)
        {
            foreach (string token in tokens)
            {
                if (string.IsNullOrEmpty(token))
                {
                    continue;
                }
                Logon logon = Logons.FirstOrDefault(l => l.Owns(token));
                if (logon != null)
                {
                    if ((DateTime.UtcNow - logon.LastUsed).TotalMinutes > SessionTimeoutMinutes)
                    {
                        Logons.Remove(logon);
                        return null;
                    }
                    logon.LastUsed = DateTime.UtcNow;
                    return logon;
                }
            }
            return null;
        }

        public static long Milliseconds(DateTime time)
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        public static DateTime FromMilliseconds(string milliseconds)
        {
            long value;
            if (long.TryParse(milliseconds, out value))
            {
                return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(value);
            }
            return DateTime.UtcNow;
        }
    }

    public class NameValue
    {
        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("value")]
        public string Value;
    }

    public class Account
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("email")]
        public string Email;

        [XmlAttribute("password")]
        public string Password;

        [XmlAttribute("firstName")]
        public string FirstName = "";

        [XmlAttribute("lastName")]
        public string LastName = "";

        [XmlAttribute("organization")]
        public string Organization = "";

        [XmlAttribute("organizationId")]
        public string OrganizationId = "";

        [XmlAttribute("phone")]
        public string Phone = "";

        [XmlAttribute("language")]
        public string Language = "en";

        [XmlAttribute("country")]
        public string Country = "US";

        [XmlAttribute("timeZone")]
        public string TimeZone = "";

        /// <summary>
        /// Client credentials for the identity service's token call; empty when the user has none.
        /// </summary>
        [XmlAttribute("clientId")]
        public string ClientId = "";

        [XmlAttribute("clientSecret")]
        public string ClientSecret = "";

        /// <summary>
        /// When set, password sign-in asks for this code as a second factor.
        /// </summary>
        [XmlAttribute("verificationCode")]
        public string VerificationCode = "";

        [XmlAttribute("phoneFactor")]
        public string FactorPhone = "";

        /// <summary>
        /// When T, a password sign-in is refused while the user has another session, unless it ends the others.
        /// </summary>
        [XmlAttribute("singleSession")]
        public string SingleSession = "F";
    }

    /// <summary>
    /// One signed-in user: the tokens handed out to it and the user they stand for.
    /// </summary>
    public class Logon
    {
        public long UserId;
        public string GlobalSessionId;
        public string SessionToken;
        public string CsfToken;
        public string ConnectSid;
        public string AccessToken;
        public string RefreshToken;
        public string TempSessionToken;
        public string OpenToken;
        public DateTime LastUsed;

        public bool Owns(string token)
        {
            return token == GlobalSessionId || token == SessionToken || token == ConnectSid || token == AccessToken
                || token == TempSessionToken;
        }
    }

    public class Batch
    {
        public string Id;
        public long WorkspaceId;
        public string OperationType;
        public long Size;
        public List<long> DocumentIds = new List<long>();
    }

    /// <summary>
    /// A business group of one organization; its users may create workspaces from its templates.
    /// </summary>
    public class BusinessGroup
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("orgName")]
        public string OrgName = "";

        [XmlAttribute("organizationId")]
        public string OrganizationId = "";

        [XmlElement("template")]
        public List<Workspace> Templates = new List<Workspace>();
    }

    /// <summary>
    /// A user's own named set of workspaces.
    /// </summary>
    public class WorkingSet
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("ownerId")]
        public long OwnerId;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("description")]
        public string Description = "";

        /// <summary>
        /// What the set holds: WORKSPACE, GROUP, USER or DOCUMENT.
        /// </summary>
        [XmlAttribute("type")]
        public string SetType = "WORKSPACE";

        [XmlArray("workspaces")]
        [XmlArrayItem("workspace")]
        public List<long> WorkspaceIds = new List<long>();
    }

    public class Maintenance
    {
        [XmlAttribute("showMessage")]
        public bool ShowMessage;

        [XmlAttribute("inProgress")]
        public bool InProgress;

        [XmlAttribute("begin")]
        public string Begin = "";

        [XmlAttribute("end")]
        public string End = "";

        [XmlAttribute("timeZone")]
        public string TimeZone = "";
    }

    public class ClientUpdateMessages
    {
        [XmlAttribute("name")]
        public string ClientName;

        [XmlElement("AutoUpdater")]
        public Lanvivio.AutoUpdate.UpdateMessage Messages;
    }

    public class UpdateRelease
    {
        [XmlAttribute("type")]
        public string ApplicationType;

        [XmlAttribute("updateVersion")]
        public string UpdateVersion;

        [XmlAttribute("mustUpdateVersion")]
        public string MustUpdateVersion;

        [XmlAttribute("lastSupportedVersion")]
        public string LastSupportedVersion;

        [XmlAttribute("sourceUrl")]
        public string SourceUrl;

        [XmlAttribute("sourceUrlMsi")]
        public string SourceUrlMsi;

        /// <summary>
        /// The older release the launcher may fall back to (true or false, its version and package URL).
        /// </summary>
        [XmlAttribute("lastReleaseSupportsFallback")]
        public string FallbackSupported;

        [XmlAttribute("lastReleaseBuildNumber")]
        public string FallbackVersion;

        [XmlAttribute("lastReleaseBuildUrl")]
        public string FallbackUrl;
    }
}
