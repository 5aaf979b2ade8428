// Stands in for the remote content server's workspace calls: list, metadata, entry and agreement, statistics, settings, data updates and sort order.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using CommRequest = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using WireRequest = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

namespace ContentServer
{
    public class Workspaces : Service
    {
        public Workspaces(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces", WorkspacesOrMetadata);
            router.Add("PUT", "/workspaces", UpdateData);
            router.Add("GET", "/workspaces/entry", Entry);
            router.Add("POST", "/workspaces/entry", Enter);
            router.Add("GET", "/workspaces/contentDeclaration", ContentDeclaration);
            router.Add("PUT", "/workspaces/contentDeclaration", UpdateContentDeclaration);
            router.Add("GET", "/workspaces/workspaceStatistics", Statistics);
            router.Add("GET", "/workspaces/workspaceSettings", Settings);
            router.Add("PUT", "/workspaces/workspaceSettings", UpdateSettings);
            router.Add("GET", "/settings", SystemSettings);
            router.Add("POST", "/exchanges", Search);
            router.Add("POST", "/workspaces/sortOrder", SortOrder);
        }

        /// <summary>
        /// Without a workspace id (the CGL list call) the caller's workspaces; with one, that workspace's metadata.
        /// </summary>
        private void WorkspacesOrMetadata(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(call["workspaceId"]))
            {
                Metadata(call, logon);
                return;
            }
            bool canCreateOnly = IsTrue(call["createDocRight"]);
            List<ArcCommon.WorkSpace> list = new List<ArcCommon.WorkSpace>();
            foreach (Workspace workspace in Store.Workspaces.Where(w => !w.Deleted))
            {
                Participant participant = workspace.FindParticipantForUser(logon.UserId);
                if (participant == null || (canCreateOnly && !CanPublish(participant)))
                {
                    continue;
                }
                ArcCommon.WorkSpace item = new ArcCommon.WorkSpace();
                item.Id = workspace.Id.ToString();
                item.Name = workspace.Name;
                item.Host = workspace.Host;
                item.ArcEnabled = "T";
                item.DrmEnabled = workspace.DrmEnabled;
                item.EffectiveDateEnabled = workspace.EffectiveDateEnabled;
                item.Phase = workspace.Phase;
                item.WsSecurityLevel = workspace.SecurityLevel;
                item.CusipEnabled = "F";
                item.TemplateId = workspace.TemplateId;
                item.IndustryTemplateId = IsTrue(call["returnIndustryTemplateId"]) ? workspace.TemplateId : null;
                item.CreatedDate = new ArcCommon.createdOn { Milliseconds = Ms(workspace.CreatedOn) };
                item.LastModifiedDate = new ArcCommon.lastModifiedOn { Milliseconds = Ms(workspace.LastModifiedOn) };
                item.LastAccessedDate = new ArcCommon.createdOn { Milliseconds = Ms(participant.LastAccessedOn) };
                list.Add(item);
            }
            ArcReply.WorkspacesResponse reply = new ArcReply.WorkspacesResponse();
            reply.Workspaces = list.ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// The caller's workspaces whose name holds the search term, sorted as asked.
        /// </summary>
        private void Search(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            WireRequest.SearchExchangesGetRequest request = Replies.Read<WireRequest.SearchExchangesGetRequest>(call["xml"]);
            if (request == null)
            {
                Fail(call, "400", "1-2-4-1", "The search request could not be read.");
                return;
            }
            string term = (request.Term ?? "").Trim();
            IEnumerable<Workspace> found = Store.Workspaces.Where(w => !w.Deleted && w.FindParticipantForUser(logon.UserId) != null
                && (term.Length == 0 || term == "*" || w.Name.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0));
            bool descending = request.SortOrder != null && string.Equals(request.SortOrder.Direction, "DESCENDING", StringComparison.OrdinalIgnoreCase);
            found = descending ? found.OrderByDescending(w => w.Name) : found.OrderBy(w => w.Name);
            List<ArcReply.SearchResultItem> items = new List<ArcReply.SearchResultItem>();
            foreach (Workspace workspace in found)
            {
                ArcReply.WorkspaceDetail detail = new ArcReply.WorkspaceDetail();
                detail.Id = workspace.Id.ToString();
                detail.WorkspaceName = workspace.Name;
                detail.Host = workspace.Host;
                detail.Phase = workspace.Phase;
                detail.Description = workspace.Description;
                detail.Type = "ARC";
                detail.SecurityLevel = workspace.SecurityLevel;
                detail.Version = (int)workspace.Version;
                detail.HTMLViewEnabled = "F";
                detail.PvpEnabled = Replies.Flag(workspace.IsOn("PUBLIC_PRIVATE_ENABLED"));
                detail.GoToDashboard = "F";
                detail.ParentTemplateId = workspace.TemplateId;
                items.Add(new ArcReply.SearchResultItem { Workspace = detail });
            }
            ArcReply.SearchExchangeGetResponse reply = new ArcReply.SearchExchangeGetResponse();
            reply.IsMaxSearchResultReached = "F";
            reply.PagingContext = new ArcReply.pagingContext { startIndex = "0", itemsPerPage = items.Count.ToString(), totalResults = items.Count.ToString() };
            reply.ItemListDetail = new ArcReply.ItemList { SearchResultItems = items.ToArray() };
            Ok(call, reply);
        }

        private void Metadata(ServerCall call, Logon logon)
        {
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            ArcReply.GetWorkspaceMetaDataResponse reply = new ArcReply.GetWorkspaceMetaDataResponse();
            reply.WorkspaceMetadata = Shapes.Metadata(Store, workspace);
            Ok(call, reply);
        }

        /// <summary>
        /// Name, description, phase and host from a data update; custom field values from a field update.
        /// Both arrive as workspaceUpdateRequest.
        /// </summary>
        private void UpdateData(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null || !RequireManager(call, workspace, logon))
            {
                return;
            }
            WireRequest.UpdateWorkspaceDataSerializedRequest data = Replies.Read<WireRequest.UpdateWorkspaceDataSerializedRequest>(call["xml"]);
            WireRequest.WorkspaceUpdateRequest fields = Replies.Read<WireRequest.WorkspaceUpdateRequest>(call["xml"]);
            if (data == null && fields == null)
            {
                Fail(call, "400", "1-2-2-1", "The workspace update request could not be read.");
                return;
            }
            if (data != null && data.WorkspaceData != null)
            {
                if (!string.IsNullOrEmpty(data.WorkspaceData.WorkspaceName))
                {
                    workspace.Name = data.WorkspaceData.WorkspaceName;
                }
                if (data.WorkspaceData.Description != null)
                {
                    workspace.Description = data.WorkspaceData.Description;
                }
                if (data.WorkspaceData.Phase != null)
                {
                    workspace.Phase = data.WorkspaceData.Phase;
                }
                if (data.WorkspaceData.Host != null)
                {
                    workspace.Host = data.WorkspaceData.Host;
                }
            }
            if (fields != null && fields.Workspace != null && fields.Workspace.CustomFields != null && fields.Workspace.CustomFields.fields != null)
            {
                foreach (ArcReply.Field field in fields.Workspace.CustomFields.fields)
                {
                    NameValue value = workspace.FieldValues.FirstOrDefault(f => f.Name == field.Id);
                    if (value == null)
                    {
                        value = new NameValue { Name = field.Id };
                        workspace.FieldValues.Add(value);
                    }
                    value.Value = field.FieldValue ?? "";
                }
            }
            workspace.Version++;
            workspace.Touch();
            Ok(call, new ArcReply.UpdateWorkspaceDataSerializedResponse());
        }

        /// <summary>
        /// What the caller must do before entering: the agreement while it is required and not yet
        /// accepted, and the content declaration while he has not made it.
        /// </summary>
        private void Entry(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            ArcReply.WorkspaceEntryResponse reply = new ArcReply.WorkspaceEntryResponse();
            if (call["splashReturn"] != "N" && workspace.Splash != null)
            {
                bool required = IsTrue(workspace.Splash.Required) && !workspace.AcceptedUsers.Contains(logon.UserId);
                if (required || call["splashReturn"] == "A")
                {
                    ArcReply.SplashDetails splash = new ArcReply.SplashDetails();
                    splash.SplashRequired = Replies.Flag(required);
                    splash.SplashText = workspace.Splash.Text;
                    splash.AcceptText = workspace.Splash.AcceptText;
                    splash.SplashType = "TEXT";
                    splash.DisplayType = "TEXT";
                    splash.HasImage = Replies.Flag(workspace.Splash.Image != null);
                    splash.SplashUrl = workspace.Splash.Url;
                    splash.WorkspaceName = workspace.Name;
                    reply.SplashDetails = new ArcReply.SplashDetails[] { splash };
                }
            }
            bool declarationRequired = workspace.DeclarationRequired(logon.UserId);
            if ((call["contentDeclarationReturn"] == "A" && workspace.IsOn("PUBLIC_PRIVATE_ENABLED")) || (call["contentDeclarationReturn"] != "N" && declarationRequired))
            {
                reply.ContentDeclaration = new ArcReply.ContentDeclaration();
                reply.ContentDeclaration.ContentDeclarationRequired = Replies.Flag(declarationRequired);
                reply.ContentDeclaration.WorkspaceId = workspace.Id.ToString();
                reply.ContentDeclaration.WorkspaceName = workspace.Name;
                reply.ContentDeclaration.PublicSideSelectable = "T";
                reply.ContentDeclaration.PrivateSideSelectable = "T";
                reply.ContentDeclaration.PublicSideForcedByCG = "F";
            }
            Ok(call, reply);
        }

        /// <summary>
        /// Whether the caller still has to declare which side he views, and his answer once made.
        /// </summary>
        private void ContentDeclaration(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            bool sides = workspace.IsOn("PUBLIC_PRIVATE_ENABLED");
            string preference;
            workspace.PrivatePreferences.TryGetValue(logon.UserId, out preference);
            WireReply.ContentDeclarationResponse reply = new WireReply.ContentDeclarationResponse();
            reply.ContentDeclarationRequired = Replies.Flag(workspace.DeclarationRequired(logon.UserId));
            reply.ViewPrivatePreference = preference ?? "";
            reply.PublicSideSelectable = Replies.Flag(sides);
            reply.PrivateSideSelectable = Replies.Flag(sides);
            reply.PublicSideForcedByCG = "F";
            Ok(call, reply);
        }

        /// <summary>
        /// Stores the caller's answer: Y to view private content, N not to.
        /// </summary>
        private void UpdateContentDeclaration(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            WireRequest.ContentDeclarationUpdateRequest request = Replies.Read<WireRequest.ContentDeclarationUpdateRequest>(call["xml"]);
            if (request == null || (request.ViewPrivatePreference != "Y" && request.ViewPrivatePreference != "N"))
            {
                Fail(call, "400", "1-2-5-1", "The content declaration must be Y or N.");
                return;
            }
            if (!workspace.IsOn("PUBLIC_PRIVATE_ENABLED"))
            {
                Fail(call, "400", "1-2-5-2", "Workspace " + workspace.Id + " has no private side.");
                return;
            }
            workspace.PrivatePreferences[logon.UserId] = request.ViewPrivatePreference;
            Ok(call, new WireReply.ContentDeclarationUpdateResponse());
        }

        /// <summary>
        /// Entering records an accepted agreement; while one is required and not accepted the state says so.
        /// </summary>
        private void Enter(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            WireRequest.WorkspaceEntryRequest request = Replies.Read<WireRequest.WorkspaceEntryRequest>(call["xml"]);
            if (request != null && IsTrue(request.AcceptSplash) && !workspace.AcceptedUsers.Contains(logon.UserId))
            {
                workspace.AcceptedUsers.Add(logon.UserId);
            }
            Participant participant = workspace.FindParticipantForUser(logon.UserId);
            participant.LastAccessedOn = DateTime.UtcNow;
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetWorkspaceEntryResponse reply = new Lanvivio.Platform.Arc.CommunicationManager.Response.GetWorkspaceEntryResponse();
            bool mustAccept = workspace.Splash != null && IsTrue(workspace.Splash.Required) && !workspace.AcceptedUsers.Contains(logon.UserId);
            reply.State = mustAccept ? "ACCEPT_SPLASH" : "ALLOW";
            // A secured workspace is entered with the user's one-time password (the seed's verification code).
            Account account = Store.FindUser(logon.UserId);
            if (workspace.SecurityLevel != "1" && request != null && !string.IsNullOrEmpty(request.OneTimePassword) && request.OneTimePassword == account.VerificationCode && !workspace.VerifiedUsers.Contains(logon.UserId))
            {
                workspace.VerifiedUsers.Add(logon.UserId);
            }
            if (workspace.SecurityLevel != "1" && !workspace.VerifiedUsers.Contains(logon.UserId))
            {
                reply.State = "ONE_TIME_PASSWORD";
                reply.Email = account.Email;
                if (request != null && !string.IsNullOrEmpty(request.OneTimePassword))
                {
                    call.ReplyNote = "wrong one-time password";
                }
            }
            Ok(call, reply);
        }

        private void Statistics(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            WireRequest.WorkspaceStatisticsRequest request = Replies.Read<WireRequest.WorkspaceStatisticsRequest>(call["xml"]);
            List<string> ids = new List<string>();
            if (request != null && request.WorkspaceIds != null)
            {
                ids.AddRange(request.WorkspaceIds);
            }
            if (ids.Count == 0 && !string.IsNullOrEmpty(call["workspaceId"]))
            {
                ids.Add(call["workspaceId"]);
            }
            List<WireReply.WorkspaceStatistics> list = new List<WireReply.WorkspaceStatistics>();
            foreach (string id in ids)
            {
                Workspace workspace = Store.FindWorkspace(id);
                if (workspace == null || workspace.FindParticipantForUser(logon.UserId) == null)
                {
                    continue;
                }
                WireReply.WorkspaceStatistics statistics = new WireReply.WorkspaceStatistics();
                statistics.WorkspaceId = workspace.Id.ToString();
                statistics.NumOfDocuments = workspace.Documents.Count(d => !d.Deleted).ToString();
                statistics.NumOfFolders = workspace.Folders.Count(f => !f.Deleted).ToString();
                statistics.NumOfGroups = workspace.Groups.Count(g => !g.Deleted).ToString();
                statistics.NumOfUsers = workspace.Participants.Count(p => !p.Removed).ToString();
                statistics.NumOfPermissions = workspace.Permissions.Count.ToString();
                statistics.NumOfPermissionsForWS = workspace.Permissions.Count.ToString();
                list.Add(statistics);
            }
            WireReply.WorkspaceStatisticsResponse reply = new WireReply.WorkspaceStatisticsResponse();
            reply.WorkspaceStatistics = list.ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// A workspace's settings, or those of a template the caller may create workspaces from.
        /// </summary>
        private void Settings(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = Store.FindTemplate(call["workspaceId"], UserOf(logon)) ?? CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return;
            }
            ArcReply.GetIndexSettingResponse reply = new ArcReply.GetIndexSettingResponse();
            reply.workspaceSettings = workspace.Settings.Select(s => new ArcCommon.workspaceSetting
            {
                TypeName = s.TypeName,
                Value = s.Value ?? "",
                CanSet = s.CanSet,
                ReadOnly = s.ReadOnly,
                Description = s.Description
            }).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// Sets the given settings (freezing the index is one of them); read-only settings refuse the change.
        /// </summary>
        private void UpdateSettings(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null || !RequireManager(call, workspace, logon))
            {
                return;
            }
            WireRequest.WorkspaceSettingsUpdateRequest request = Replies.Read<WireRequest.WorkspaceSettingsUpdateRequest>(call["xml"]);
            if (request == null || request.m_workspaceSetting == null)
            {
                Fail(call, "400", "1-2-3-1", "The settings update request could not be read.");
                return;
            }
            foreach (ArcCommon.workspaceSetting setting in request.m_workspaceSetting)
            {
                SettingValue current = workspace.Settings.FirstOrDefault(s => string.Equals(s.TypeName, setting.TypeName, StringComparison.OrdinalIgnoreCase));
                if (current != null && IsTrue(current.ReadOnly))
                {
                    Fail(call, "403", "1-2-3-2", "The setting " + setting.TypeName + " cannot be changed.");
                    return;
                }
            }
            foreach (ArcCommon.workspaceSetting setting in request.m_workspaceSetting)
            {
                workspace.SetSetting(setting.TypeName, setting.Value);
            }
            workspace.Renumber();
            workspace.Touch();
            Ok(call, new WireReply.workspaceSettingsListResponse());
        }

        private void SystemSettings(ServerCall call)
        {
            if (Caller(call) == null)
            {
                return;
            }
            ArcReply.GetSystemSettingResponse reply = new ArcReply.GetSystemSettingResponse();
            reply.Settings = Store.SystemSettings.Select(s => new ArcReply.setting { Name = s.Name, Value = s.Value ?? "" }).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// New sort order for the items of each listed folder (id 0 or empty for the top level); the
        /// index numbers follow.
        /// </summary>
        private void SortOrder(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace workspace = CallerWorkspace(call, logon);
            if (workspace == null || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            CommRequest.SortOrderCreateRequest request = Replies.Read<CommRequest.SortOrderCreateRequest>(call["xml"]);
            if (request == null || request.SortFolders == null)
            {
                Fail(call, "400", "1-5-4-1", "The sort order request could not be read.");
                return;
            }
            foreach (CommRequest.SortFolder folder in request.SortFolders)
            {
                long folderId = ToLong(folder.FolderId);
                if (folder.Items == null)
                {
                    continue;
                }
                foreach (CommRequest.Item item in folder.Items)
                {
                    if (item.EntityId == null)
                    {
                        continue;
                    }
                    long id = ToLong(item.EntityId.Id);
                    ContentItem content = (ContentItem)workspace.FindFolder(id) ?? workspace.FindDocument(id);
                    if (content == null || content.ParentId != folderId)
                    {
                        Fail(call, "404", "1-5-4-2", "Item " + item.EntityId.Id + " is not in folder " + folder.FolderId + ".");
                        return;
                    }
                    content.OrderNumber = ToLong(item.OrderNumber);
                }
            }
            workspace.Renumber();
            workspace.Touch();
            Ok(call, new ArcReply.SortOrderCreateResponse());
        }
    }
}
