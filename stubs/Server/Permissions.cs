// Stands in for the remote content server's permission calls: grants on folders and documents to groups and workspace users.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using WireRequest = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

namespace ContentServer
{
    public class Permissions : Service
    {
        public Permissions(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/permissions", ContentPermissions);
            router.Add("PUT", "/workspaces/permissions", UpdateDocumentPermissions);
            router.Add("POST", "/workspaces/permissions/folders", UpdateFolderPermissions);
            router.Add("GET", "/workspaces/permissions/folders", FolderPermissions);
        }

        private static bool IsUserGrantee(string granteeType)
        {
            return (granteeType ?? "").IndexOf("USER", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Replaces the direct grants on one folder or document with the given ones; inherited entries
        /// are not stored, they follow from the folders above.
        /// </summary>
        public static void Apply(Workspace workspace, long contentId, IEnumerable<ArcCommon.FolderPermissionInfo> infos)
        {
            workspace.Permissions.RemoveAll(p => p.ContentId == contentId);
            foreach (ArcCommon.FolderPermissionInfo info in infos ?? new ArcCommon.FolderPermissionInfo[0])
            {
                if (info == null || info.GranteeInfo == null || IsTrue(info.IsInherited))
                {
                    continue;
                }
                workspace.Permissions.Add(new ContentPermission
                {
                    ContentId = contentId,
                    GranteeId = info.GranteeInfo.GranteeId,
                    IsWorkspaceUser = Replies.Flag(IsUserGrantee(info.GranteeInfo.GranteeType)),
                    Permission = string.IsNullOrEmpty(info.Permission) ? "SEE" : info.Permission,
                    Drm = info.Drm ?? "",
                    CreateAllowed = info.GranteeInfo.CreateAllowed ?? "",
                    FolderCreateAllowed = info.GranteeInfo.FolderCreateAllowed ?? "",
                    FolderCFUpdateAllowed = info.GranteeInfo.FolderCFUpdateAllowed ?? ""
                });
            }
        }

        public static void Apply(Workspace workspace, long contentId, IEnumerable<ArcCommon.permissionInfo> infos)
        {
            workspace.Permissions.RemoveAll(p => p.ContentId == contentId);
            foreach (ArcCommon.permissionInfo info in infos ?? new ArcCommon.permissionInfo[0])
            {
                if (info == null || info.GranteeInfo == null || IsTrue(info.IsInherited))
                {
                    continue;
                }
                workspace.Permissions.Add(new ContentPermission
                {
                    ContentId = contentId,
                    GranteeId = info.GranteeInfo.GranteeId,
                    IsWorkspaceUser = Replies.Flag(IsUserGrantee(info.GranteeInfo.GranteeType)),
                    Permission = string.IsNullOrEmpty(info.Permission) ? "SEE" : info.Permission,
                    Drm = info.Drm ?? "",
                    CreateAllowed = info.GranteeInfo.CreateAllowed ?? "",
                    FolderCreateAllowed = info.GranteeInfo.FolderCreateAllowed ?? "",
                    FolderCFUpdateAllowed = info.GranteeInfo.FolderCFUpdateAllowed ?? ""
                });
            }
        }

        private static bool IsTrue(string value)
        {
            return string.Equals(value, "T", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The grantees must be groups or participants of the workspace.
        /// </summary>
        private static string UnknownGrantee(Workspace workspace, IEnumerable<long> granteeIds)
        {
            foreach (long id in granteeIds)
            {
                if (workspace.FindGroup(id) == null && workspace.FindParticipant(id) == null)
                {
                    return id.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Every folder and document with its direct grants, and the grants they inherit marked so.
        /// </summary>
        private void ContentPermissions(ServerCall call)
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
            bool includeUsers = IsTrue(call["includeUserPermissions"]);
            List<ArcReply.ContentPermissions> list = new List<ArcReply.ContentPermissions>();
            IEnumerable<ContentItem> items = workspace.Folders.Where(f => !f.Deleted).Cast<ContentItem>().Concat(workspace.Documents.Where(d => !d.Deleted));
            foreach (ContentItem item in items)
            {
                List<ArcReply.ContentPermissionInfo> infos = new List<ArcReply.ContentPermissionInfo>();
                foreach (ContentPermission grant in workspace.Permissions.Where(p => p.ContentId == item.Id))
                {
                    if (grant.IsWorkspaceUser == "T" && !includeUsers)
                    {
                        continue;
                    }
                    infos.Add(Info(grant, false));
                }
                long parent = item.ParentId;
                int depth = 0;
                while (parent != 0 && depth < 1000)
                {
                    foreach (ContentPermission grant in workspace.Permissions.Where(p => p.ContentId == parent))
                    {
                        if (!infos.Any(i => i.GranteeId == grant.GranteeId.ToString()) && (grant.IsWorkspaceUser != "T" || includeUsers))
                        {
                            infos.Add(Info(grant, true));
                        }
                    }
                    Folder folder = workspace.Folders.FirstOrDefault(f => f.Id == parent);
                    parent = folder != null ? folder.ParentId : 0;
                    depth++;
                }
                if (infos.Count == 0)
                {
                    continue;
                }
                ArcReply.ContentPermissions entry = new ArcReply.ContentPermissions();
                entry.Content = new ArcReply.Content { Id = item.Id.ToString(), Descriptor = item is Folder ? "FOLDER" : "DOCUMENT" };
                entry.Permissions = new ArcReply.ContentPermission { ContentPermissionInfo = infos.ToArray() };
                list.Add(entry);
            }
            ArcReply.ContentPermissionsResponse reply = new ArcReply.ContentPermissionsResponse();
            reply.ContentPermissionsList = new ArcReply.ContentPermissionsList { ContentPermissions = list.ToArray() };
            Ok(call, reply);
        }

        private static ArcReply.ContentPermissionInfo Info(ContentPermission grant, bool inherited)
        {
            return new ArcReply.ContentPermissionInfo
            {
                GranteeId = grant.GranteeId.ToString(),
                IsWorkspaceUser = grant.IsWorkspaceUser,
                Permission = grant.Permission,
                Drm = grant.Drm,
                CanCreateDoc = grant.CreateAllowed == "T" ? "T" : "F",
                CanCreateFolder = grant.FolderCreateAllowed == "T" ? "T" : "F",
                CanEditFolderCF = grant.FolderCFUpdateAllowed == "T" ? "T" : "F",
                IsInhertied = Replies.Flag(inherited),
                IsImplicit = "F"
            };
        }

        private void UpdateDocumentPermissions(ServerCall call)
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
            WireRequest.PermissionUpdateRequest request = Replies.Read<WireRequest.PermissionUpdateRequest>(call["xml"]);
            if (request == null || request.PermissionUpdate == null || request.PermissionUpdate.Entity == null)
            {
                Fail(call, "400", "1-7-1-1", "The permission update request names no document.");
                return;
            }
            long contentId = ToLong(request.PermissionUpdate.Entity.Id);
            if (workspace.FindDocument(contentId) == null && workspace.FindFolder(contentId) == null)
            {
                Fail(call, "404", "1-7-1-2", "Item " + request.PermissionUpdate.Entity.Id + " does not exist.");
                return;
            }
            ArcCommon.permissionInfo[] infos = request.PermissionUpdate.PermissionInfo ?? new ArcCommon.permissionInfo[0];
            string unknown = UnknownGrantee(workspace, infos.Where(i => i != null && i.GranteeInfo != null).Select(i => i.GranteeInfo.GranteeId));
            if (unknown != null)
            {
                Fail(call, "404", "1-7-1-3", "Grantee " + unknown + " is not a group or participant of the workspace.");
                return;
            }
            Apply(workspace, contentId, infos);
            workspace.Touch();
            Ok(call, new WireReply.PermissionUpdateResponse());
        }

        private void UpdateFolderPermissions(ServerCall call)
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
            WireRequest.FolderPermissionUpdateRequest request = Replies.Read<WireRequest.FolderPermissionUpdateRequest>(call["xml"]);
            if (request == null || request.ContentIdList == null || request.ContentIdList.Entity == null)
            {
                Fail(call, "400", "1-7-2-1", "The folder permission request names no folder.");
                return;
            }
            long folderId = ToLong(request.ContentIdList.Entity.Id);
            if (workspace.FindFolder(folderId) == null)
            {
                Fail(call, "404", "1-7-2-2", "Folder " + request.ContentIdList.Entity.Id + " does not exist.");
                return;
            }
            ArcCommon.FolderPermissionInfo[] infos = request.Permissions != null && request.Permissions.PermissionInfo != null ? request.Permissions.PermissionInfo : new ArcCommon.FolderPermissionInfo[0];
            string unknown = UnknownGrantee(workspace, infos.Where(i => i != null && i.GranteeInfo != null).Select(i => i.GranteeInfo.GranteeId));
            if (unknown != null)
            {
                Fail(call, "404", "1-7-2-3", "Grantee " + unknown + " is not a group or participant of the workspace.");
                return;
            }
            Apply(workspace, folderId, infos);
            workspace.Touch();
            Ok(call, new WireReply.PermissionUpdateResponse());
        }

        /// <summary>
        /// With folderId, the grants on that folder; with a list of folders, the groups granted on any of them.
        /// </summary>
        private void FolderPermissions(ServerCall call)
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
            if (!string.IsNullOrEmpty(call["folderId"]))
            {
                long folderId = ToLong(call["folderId"]);
                if (workspace.FindFolder(folderId) == null)
                {
                    Fail(call, "404", "1-7-3-1", "Folder " + call["folderId"] + " does not exist.");
                    return;
                }
                List<ArcReply.GroupPermissionInfo> infos = new List<ArcReply.GroupPermissionInfo>();
                foreach (ContentPermission grant in workspace.Permissions.Where(p => p.ContentId == folderId))
                {
                    Group group = workspace.FindGroup(grant.GranteeId);
                    infos.Add(new ArcReply.GroupPermissionInfo
                    {
                        GranteeInfo = new ArcReply.PermissionGranteeInfo
                        {
                            GranteeId = grant.GranteeId.ToString(),
                            CreateAllowed = grant.CreateAllowed == "T" ? "T" : "F",
                            CreateFolderAllowed = grant.FolderCreateAllowed == "T" ? "T" : "F",
                            UpdateFolderCFAllowed = grant.FolderCFUpdateAllowed == "T" ? "T" : "F",
                            GroupName = group != null ? group.Name : "",
                            GranteeType = grant.IsWorkspaceUser == "T" ? "WORKSPACE_USER" : "WORKSPACE",
                            IsWorkspaceUser = grant.IsWorkspaceUser
                        },
                        DRM = grant.Drm,
                        IsInherited = "F",
                        Permission = grant.Permission
                    });
                }
                ArcReply.PermissionedGroupsResponse reply = new ArcReply.PermissionedGroupsResponse();
                reply.Permissions = new ArcReply.FolderGroupPermissions { Permissioned = new ArcReply.GroupsPermissioned { PermissionInfo = infos.ToArray() } };
                Ok(call, reply);
                return;
            }
            WireRequest.ContentPermissionedGroupsRequest request = Replies.Read<WireRequest.ContentPermissionedGroupsRequest>(call["xml"]);
            HashSet<long> folderIds = new HashSet<long>();
            if (request != null && request.Folders != null && request.Folders.Id != null)
            {
                foreach (string id in request.Folders.Id)
                {
                    folderIds.Add(ToLong(id));
                }
            }
            List<ArcReply.FolderGroupPermissionInfo> groups = new List<ArcReply.FolderGroupPermissionInfo>();
            foreach (long granteeId in workspace.Permissions.Where(p => folderIds.Contains(p.ContentId) && p.Permission != "REVOKED").Select(p => p.GranteeId).Distinct())
            {
                Group group = workspace.FindGroup(granteeId);
                if (group == null)
                {
                    continue;
                }
                groups.Add(new ArcReply.FolderGroupPermissionInfo
                {
                    IsWorkspaceUser = "F",
                    GranteeId = group.Id.ToString(),
                    GranteeInfo = new ArcReply.FolderPermissionGranteeInfo
                    {
                        FtsEnabled = group.FtsEnabled,
                        GroupName = group.Name,
                        GroupDescription = group.Note,
                        GroupType = group.GroupType,
                        Version = group.Version.ToString()
                    }
                });
            }
            ArcReply.FolderPermissionsResponse groupsReply = new ArcReply.FolderPermissionsResponse();
            groupsReply.Permissioned = new ArcReply.FolderGroupsPermissioned { PermissionInfo = groups.ToArray() };
            Ok(call, groupsReply);
        }
    }
}
