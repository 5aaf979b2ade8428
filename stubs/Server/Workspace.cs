// Stands in for the remote content server's workspace data: settings, participants, groups, folders, documents, permissions, custom fields and alerts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace ContentServer
{
    public class Workspace
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("host")]
        public string Host = "";

        [XmlAttribute("description")]
        public string Description = "";

        [XmlAttribute("phase")]
        public string Phase = "";

        [XmlAttribute("organization")]
        public string OrganizationName = "";

        [XmlAttribute("securityLevel")]
        public string SecurityLevel = "1";

        [XmlAttribute("drmEnabled")]
        public string DrmEnabled = "F";

        [XmlAttribute("effectiveDateEnabled")]
        public string EffectiveDateEnabled = "F";

        [XmlAttribute("templateId")]
        public string TemplateId = "";

        [XmlAttribute("version")]
        public long Version = 1;

        /// <summary>
        /// Comma-separated role types participants may hold; empty for all of them.
        /// </summary>
        [XmlAttribute("workspaceRoles")]
        public string RoleTypes = "";

        /// <summary>
        /// Draft or Published: whether the custom field definitions are in use yet.
        /// </summary>
        [XmlAttribute("fieldCollectionStatus")]
        public string FieldCollectionStatus = "Published";

        /// <summary>
        /// Agreement text shown on entry; entry needs acceptance while SplashRequired is T.
        /// </summary>
        [XmlElement("splash")]
        public Splash Splash;

        [XmlArray("settings")]
        [XmlArrayItem("setting")]
        public List<SettingValue> Settings = new List<SettingValue>();

        [XmlArray("footers")]
        [XmlArrayItem("footer")]
        public List<Footer> Footers = new List<Footer>();

        [XmlArray("participants")]
        [XmlArrayItem("participant")]
        public List<Participant> Participants = new List<Participant>();

        [XmlArray("groups")]
        [XmlArrayItem("group")]
        public List<Group> Groups = new List<Group>();

        [XmlArray("roles")]
        [XmlArrayItem("role")]
        public List<NameValue> GroupRoles = new List<NameValue>();

        [XmlArray("fieldDefinitions")]
        [XmlArrayItem("fieldDefinition")]
        public List<FieldDefinition> FieldDefinitions = new List<FieldDefinition>();

        [XmlArray("fieldValues")]
        [XmlArrayItem("field")]
        public List<NameValue> FieldValues = new List<NameValue>();

        [XmlArray("folders")]
        [XmlArrayItem("folder")]
        public List<Folder> Folders = new List<Folder>();

        [XmlArray("documents")]
        [XmlArrayItem("document")]
        public List<Document> Documents = new List<Document>();

        [XmlArray("permissions")]
        [XmlArrayItem("permission")]
        public List<ContentPermission> Permissions = new List<ContentPermission>();

        [XmlArray("alertTexts")]
        [XmlArrayItem("alertText")]
        public List<AlertText> AlertTexts = new List<AlertText>();

        [XmlIgnore]
        public List<AlertRecord> Alerts = new List<AlertRecord>();

        [XmlIgnore]
        public List<long> AcceptedUsers = new List<long>();

        /// <summary>
        /// Users who passed the one-time password entry of a secured workspace (security level other than 1).
        /// </summary>
        [XmlIgnore]
        public List<long> VerifiedUsers = new List<long>();

        /// <summary>
        /// Each user's answer to the content declaration (Y views private content, N does not).
        /// </summary>
        [XmlIgnore]
        public Dictionary<long, string> PrivatePreferences = new Dictionary<long, string>();

        [XmlIgnore]
        public DateTime CreatedOn = DateTime.UtcNow.AddDays(-30);

        [XmlIgnore]
        public DateTime LastModifiedOn = DateTime.UtcNow.AddDays(-1);

        [XmlIgnore]
        public bool Deleted;

        public string Setting(string typeName)
        {
            SettingValue setting = Settings.FirstOrDefault(s => string.Equals(s.TypeName, typeName, StringComparison.OrdinalIgnoreCase));
            return setting != null ? setting.Value : null;
        }

        public bool IsOn(string typeName)
        {
            return string.Equals(Setting(typeName), "T", StringComparison.OrdinalIgnoreCase);
        }

        public void SetSetting(string typeName, string value)
        {
            SettingValue setting = Settings.FirstOrDefault(s => string.Equals(s.TypeName, typeName, StringComparison.OrdinalIgnoreCase));
            if (setting == null)
            {
                setting = new SettingValue();
                setting.TypeName = typeName;
                Settings.Add(setting);
            }
            setting.Value = value ?? "";
        }

        /// <summary>
        /// The role types of this workspace, or the given full list when it names none.
        /// </summary>
        public string[] AllowedRoles(string[] all)
        {
            string[] own = RoleTypes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).ToArray();
            return own.Length > 0 ? own : all;
        }

        /// <summary>
        /// With public and private sides on, a user must declare which side he views before working in the workspace.
        /// </summary>
        public bool DeclarationRequired(long userId)
        {
            return IsOn("PUBLIC_PRIVATE_ENABLED") && !PrivatePreferences.ContainsKey(userId);
        }

        public Participant FindParticipantForUser(long userId)
        {
            return Participants.FirstOrDefault(p => p.UserId == userId && !p.Removed);
        }

        public Participant FindParticipant(long id)
        {
            return Participants.FirstOrDefault(p => p.Id == id && !p.Removed);
        }

        public Group FindGroup(long id)
        {
            return Groups.FirstOrDefault(g => g.Id == id && !g.Deleted);
        }

        public Folder FindFolder(long id)
        {
            return Folders.FirstOrDefault(f => f.Id == id && !f.Deleted);
        }

        public Document FindDocument(long id)
        {
            return Documents.FirstOrDefault(d => d.Id == id && !d.Deleted);
        }

        public FieldDefinition FindField(long id)
        {
            return FieldDefinitions.FirstOrDefault(f => f.Id == id && !f.Deleted);
        }

        /// <summary>
        /// Folders and documents directly below a folder (0 for the top level), in their sort order.
        /// </summary>
        public List<ContentItem> Children(long parentId)
        {
            List<ContentItem> items = new List<ContentItem>();
            items.AddRange(Folders.Where(f => f.ParentId == parentId && !f.Deleted));
            items.AddRange(Documents.Where(d => d.ParentId == parentId && !d.Deleted));
            return items.OrderBy(i => i.OrderNumber).ThenBy(i => i is Document ? 1 : 0).ThenBy(i => i.Id).ToList();
        }

        public long NextOrderNumber(long parentId)
        {
            List<ContentItem> items = Children(parentId);
            return items.Count == 0 ? 1 : items.Max(i => i.OrderNumber) + 1;
        }

        /// <summary>
        /// True when the folder is the given one or lies below it.
        /// </summary>
        public bool IsWithin(long folderId, long ancestorId)
        {
            long current = folderId;
            int depth = 0;
            while (current != 0 && depth < 1000)
            {
                if (current == ancestorId)
                {
                    return true;
                }
                Folder folder = Folders.FirstOrDefault(f => f.Id == current);
                current = folder != null ? folder.ParentId : 0;
                depth++;
            }
            return false;
        }

        /// <summary>
        /// Gives every item its index from its place in the tree (1.0, 1.1, 1.2 ...: a top-level folder's
        /// number has the second level 0 written out, as the client reads it). A frozen index keeps
        /// the numbers it has and only numbers items that have none.
        /// </summary>
        public void Renumber()
        {
            bool frozen = IsOn("DOC_FOL_FREEZE_INDEX");
            bool indexing = Setting("DOC_ENABLE_INDEXING") == null || IsOn("DOC_ENABLE_INDEXING");
            Renumber(0, "", frozen, indexing);
        }

        private void Renumber(long parentId, string prefix, bool frozen, bool indexing)
        {
            int position = 0;
            foreach (ContentItem item in Children(parentId))
            {
                bool numbered = indexing && item.IndexingDisabled != "T";
                if (numbered)
                {
                    position++;
                    if (!frozen || string.IsNullOrEmpty(item.IndexNumber))
                    {
                        item.IndexNumber = prefix + position.ToString() + (parentId == 0 ? ".0" : "");
                    }
                }
                else if (!frozen)
                {
                    item.IndexNumber = "";
                }
                Folder folder = item as Folder;
                if (folder != null)
                {
                    string childPrefix = string.IsNullOrEmpty(folder.IndexNumber) ? prefix : (parentId == 0 && folder.IndexNumber.EndsWith(".0") ? folder.IndexNumber.Substring(0, folder.IndexNumber.Length - 2) : folder.IndexNumber) + ".";
                    // What an unindexed folder holds is unindexed with it.
                    Renumber(folder.Id, childPrefix, frozen, indexing && numbered);
                }
            }
        }

        /// <summary>
        /// Slash-separated folder names from the top down to the given folder.
        /// </summary>
        public string FolderPath(long folderId)
        {
            List<string> names = new List<string>();
            long current = folderId;
            int depth = 0;
            while (current != 0 && depth < 1000)
            {
                Folder folder = Folders.FirstOrDefault(f => f.Id == current);
                if (folder == null)
                {
                    break;
                }
                names.Insert(0, folder.Name);
                current = folder.ParentId;
                depth++;
            }
            return "/" + string.Join("/", names);
        }

        public void Touch()
        {
            LastModifiedOn = DateTime.UtcNow;
        }
    }

    public class Splash
    {
        [XmlAttribute("required")]
        public string Required = "T";

        [XmlAttribute("acceptText")]
        public string AcceptText = "I accept";

        /// <summary>
        /// DISPLAY_NEVER, DISPLAY_ONCE or DISPLAY_EVERYTIME; empty follows Required.
        /// </summary>
        [XmlAttribute("displayType")]
        public string DisplayType = "";

        /// <summary>
        /// The text shown to users who view the private side, where the workspace has one.
        /// </summary>
        [XmlAttribute("privateText")]
        public string PrivateText = "";

        [XmlAttribute("url")]
        public string Url = "";

        [XmlAttribute("imageName")]
        public string ImageName = "";

        [XmlText]
        public string Text = "";

        [XmlIgnore]
        public byte[] Image;

        public string Display
        {
            get
            {
                if (!string.IsNullOrEmpty(DisplayType))
                {
                    return DisplayType;
                }
                return Required == "T" ? "DISPLAY_ONCE" : "DISPLAY_NEVER";
            }
        }
    }

    /// <summary>
    /// One footer entry: a text (positions 1-3) or an image (positions 1-5), each with an optional link.
    /// </summary>
    public class Footer
    {
        [XmlAttribute("id")]
        public long Id;

        /// <summary>
        /// TEXT or IMAGE.
        /// </summary>
        [XmlAttribute("type")]
        public string FooterType = "TEXT";

        [XmlAttribute("orderNo")]
        public int OrderNo = 1;

        [XmlAttribute("name")]
        public string Name = "";

        [XmlAttribute("url")]
        public string Url = "";

        [XmlAttribute("imageId")]
        public long ImageId;

        [XmlAttribute("imageName")]
        public string ImageName = "";

        [XmlIgnore]
        public byte[] Image = new byte[0];
    }

    public class SettingValue
    {
        [XmlAttribute("typeName")]
        public string TypeName;

        [XmlAttribute("value")]
        public string Value = "";

        [XmlAttribute("canSet")]
        public string CanSet = "T";

        [XmlAttribute("readOnly")]
        public string ReadOnly = "F";

        [XmlAttribute("description")]
        public string Description = "";
    }

    /// <summary>
    /// A user's membership in a workspace; Id is the workspace user id, UserId the account.
    /// </summary>
    public class Participant
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("userId")]
        public long UserId;

        [XmlAttribute("role")]
        public string Role = "REVIEWER";

        [XmlAttribute("keyContact")]
        public string KeyContact = "F";

        [XmlAttribute("version")]
        public long Version = 1;

        [XmlIgnore]
        public bool Removed;

        [XmlIgnore]
        public DateTime LastAccessedOn = DateTime.UtcNow.AddDays(-2);
    }

    public class Group
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("type")]
        public string GroupType = "PARTICIPANT";

        [XmlAttribute("ftsEnabled")]
        public string FtsEnabled = "F";

        [XmlAttribute("note")]
        public string Note = "";

        [XmlAttribute("version")]
        public long Version = 1;

        /// <summary>
        /// Workspace user ids of the members.
        /// </summary>
        [XmlArray("members")]
        [XmlArrayItem("member")]
        public List<GroupMember> Members = new List<GroupMember>();

        [XmlArray("fieldValues")]
        [XmlArrayItem("field")]
        public List<NameValue> FieldValues = new List<NameValue>();

        [XmlIgnore]
        public bool Deleted;
    }

    public class GroupMember
    {
        [XmlAttribute("participantId")]
        public long ParticipantId;

        /// <summary>
        /// Comma-separated names of the group roles the member holds.
        /// </summary>
        [XmlAttribute("roles")]
        public string Roles = "";
    }

    /// <summary>
    /// What folders and documents share: place in the tree, numbering, version and custom field values.
    /// </summary>
    public abstract class ContentItem
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("parentId")]
        public long ParentId;

        [XmlAttribute("order")]
        public long OrderNumber;

        [XmlAttribute("index")]
        public string IndexNumber = "";

        [XmlAttribute("indexingDisabled")]
        public string IndexingDisabled = "F";

        [XmlAttribute("note")]
        public string Note = "";

        [XmlAttribute("version")]
        public long Version = 1;

        [XmlAttribute("createdBy")]
        public long CreatedBy;

        [XmlAttribute("lastModifiedBy")]
        public long LastModifiedBy;

        [XmlArray("fieldValues")]
        [XmlArrayItem("field")]
        public List<NameValue> FieldValues = new List<NameValue>();

        [XmlIgnore]
        public DateTime CreatedOn = DateTime.UtcNow.AddDays(-10);

        [XmlIgnore]
        public DateTime LastModifiedOn = DateTime.UtcNow.AddDays(-10);

        [XmlIgnore]
        public bool Deleted;

        public void SetFieldValue(string fieldId, string value)
        {
            NameValue field = FieldValues.FirstOrDefault(f => f.Name == fieldId);
            if (field == null)
            {
                field = new NameValue();
                field.Name = fieldId;
                FieldValues.Add(field);
            }
            field.Value = value ?? "";
        }

        public void Changed(long userId)
        {
            Version++;
            LastModifiedBy = userId;
            LastModifiedOn = DateTime.UtcNow;
        }
    }

    public class Folder : ContentItem
    {
    }

    public class Document : ContentItem
    {
        [XmlAttribute("extension")]
        public string Extension = "";

        [XmlAttribute("mimeType")]
        public string MimeType = "application/octet-stream";

        [XmlAttribute("isPrivate")]
        public string IsPrivate = "F";

        [XmlAttribute("pdfProtection")]
        public string PdfProtection = "";

        [XmlAttribute("updateReason")]
        public string UpdateReason = "";

        [XmlAttribute("effectiveDate")]
        public string EffectiveDate = "";

        [XmlAttribute("ownershipType")]
        public string OwnershipType = "";

        [XmlAttribute("owningGroupId")]
        public long OwningGroupId;

        [XmlAttribute("owningParticipantId")]
        public long OwningParticipantId;

        /// <summary>
        /// Seed text of the file; the bytes are its UTF-8 encoding.
        /// </summary>
        [XmlElement("text")]
        public string Text;

        /// <summary>
        /// Every stored version of the file, oldest first; the last one is the current content.
        /// </summary>
        [XmlIgnore]
        public List<byte[]> Versions = new List<byte[]>();

        [XmlIgnore]
        public List<long> ReadBy = new List<long>();

        [XmlIgnore]
        public byte[] Content
        {
            get { return Versions.Count > 0 ? Versions[Versions.Count - 1] : new byte[0]; }
        }

        [XmlIgnore]
        public int VersionNumber
        {
            get { return Math.Max(1, Versions.Count); }
        }

        public void PrepareContent()
        {
            if (Versions.Count == 0)
            {
                Versions.Add(Encoding.UTF8.GetBytes(Text ?? ""));
            }
        }

        public string FileName
        {
            get { return string.IsNullOrEmpty(Extension) ? Name : Name + "." + Extension; }
        }
    }

    /// <summary>
    /// A grant on one folder or document to one group (or, with IsWorkspaceUser, one workspace user).
    /// </summary>
    public class ContentPermission
    {
        [XmlAttribute("contentId")]
        public long ContentId;

        [XmlAttribute("granteeId")]
        public long GranteeId;

        [XmlAttribute("isWorkspaceUser")]
        public string IsWorkspaceUser = "F";

        [XmlAttribute("permission")]
        public string Permission = "SEE";

        [XmlAttribute("drm")]
        public string Drm = "";

        [XmlAttribute("createAllowed")]
        public string CreateAllowed = "";

        [XmlAttribute("folderCreateAllowed")]
        public string FolderCreateAllowed = "";

        [XmlAttribute("folderCFUpdateAllowed")]
        public string FolderCFUpdateAllowed = "";

        [XmlAttribute("isInherited")]
        public string IsInherited = "F";
    }

    public class FieldDefinition
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("fieldId")]
        public string FieldId = "";

        [XmlAttribute("label")]
        public string Label;

        /// <summary>
        /// STRING, NUMBER, DATE or OPTIONS.
        /// </summary>
        [XmlAttribute("dataType")]
        public string DataType = "STRING";

        /// <summary>
        /// What the field describes: DOCUMENT, FOLDER, WSGROUP or EXCHANGE.
        /// </summary>
        [XmlAttribute("customFieldType")]
        public string CustomFieldType = "DOCUMENT";

        [XmlAttribute("permission")]
        public string Permission = "";

        [XmlAttribute("required")]
        public string Required = "F";

        [XmlAttribute("isActive")]
        public string IsActive = "T";

        [XmlAttribute("readOnly")]
        public string ReadOnly = "F";

        [XmlAttribute("workflowEnabled")]
        public string WorkflowEnabled = "F";

        [XmlAttribute("displayOrder")]
        public string DisplayOrder = "1";

        [XmlAttribute("defaultValue")]
        public string DefaultValue = "";

        [XmlAttribute("parentFieldId")]
        public string ParentFieldId = "";

        [XmlAttribute("parentFieldValue")]
        public string ParentFieldValue = "";

        [XmlArray("options")]
        [XmlArrayItem("option")]
        public List<FieldOption> Options = new List<FieldOption>();

        [XmlArray("rolePermissions")]
        [XmlArrayItem("rolePermission")]
        public List<NameValue> RolePermissions = new List<NameValue>();

        [XmlIgnore]
        public bool Deleted;
    }

    public class FieldOption
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("value")]
        public string Value;

        [XmlAttribute("sortOrder")]
        public string SortOrder = "";
    }

    public class AlertText
    {
        [XmlAttribute("type")]
        public string AlertType;

        [XmlAttribute("subject")]
        public string Subject = "";

        [XmlText]
        public string Body = "";
    }

    /// <summary>
    /// An alert the server was asked to send; it is kept, not mailed.
    /// </summary>
    public class AlertRecord
    {
        public long Id;
        public DateTime SentOn;
        public long SenderUserId;
        public string AlertType;
        public string Subject;
        public string Body;
        public List<long> DocumentIds = new List<long>();
        public List<long> GroupIds = new List<long>();
        public List<long> UserIds = new List<long>();
    }
}
