// Stands in for the remote content server's participant calls: workspace users, groups and their members, workspace and group roles.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using CommRequest = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace ContentServer
{
    public partial class Participants : Service
    {
        /// <summary>
        /// The workspace roles a participant can hold, with the ids the server gives them.
        /// </summary>
        internal static readonly string[] RoleTypes =
        {
            "MANAGER", "MANAGER_PLUS", "MANAGER_LTD", "HIDDEN_MANAGER_PLUS", "PUBLISHER", "PUBLISHER_PLUS",
            "REVIEWER", "REVIEWER_PLUS", "PREVIEWER"
        };

        public Participants(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/workspaceUsers", WorkspaceUsers);
            router.Add("GET", "/workspaces/workspaceGroups", WorkspaceGroups);
            router.Add("POST", "/workspaces/workspaceGroups", CreateGroups);
            router.Add("DELETE", "/workspaces/workspaceGroups", DeleteGroup);
            router.Add("GET", "/workspaces/workspaceRoles", WorkspaceRoles);
            router.Add("GET", "/workspaces/workspaceGroupRoles", GroupRoles);
            RegisterManagement(router);
        }

        partial void RegisterManagement(Router router);

        public static ArcCommon.WorkspaceUser WorkspaceUser(Store store, Participant participant)
        {
            Account account = store.FindUser(participant.UserId);
            ArcCommon.WorkspaceUser user = new ArcCommon.WorkspaceUser();
            user.Id = participant.Id;
            user.UserId = participant.UserId;
            user.Version = participant.Version.ToString();
            user.RoleType = participant.Role;
            user.KeyContact = participant.KeyContact;
            user.Status = "ACTIVE";
            user.IsPlaceholderUser = "F";
            user.EmailId = account != null ? account.Email : "";
            user.FirstName = account != null ? account.FirstName : "";
            user.LastName = account != null ? account.LastName : "";
            user.FirstNameSort = user.FirstName;
            user.LastNameSort = user.LastName;
            user.Organization = account != null ? account.Organization : "";
            user.OrganizationSort = user.Organization;
            user.OfficePhone = account != null ? account.Phone : "";
            user.Country = account != null ? account.Country : "";
            user.CreatedOn = Shapes.CreatedOn(DateTime.UtcNow.AddDays(-30));
            user.LastModifiedOn = Shapes.ModifiedOn(DateTime.UtcNow.AddDays(-30));
            user.LastAccessedOn = Shapes.ModifiedOn(participant.LastAccessedOn);
            return user;
        }

        /// <summary>
        /// All participants, or those matching email, workspaceUserId or workspaceGroupId.
        /// </summary>
        private void WorkspaceUsers(ServerCall call)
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
            IEnumerable<Participant> participants = workspace.Participants.Where(p => !p.Removed);
            // Asked for the users who removed themselves: this server refuses a self-removal, so
            // there are none.
            if (IsTrue(call["returnSelfDeletedUsers"]))
            {
                participants = Enumerable.Empty<Participant>();
            }
            if (!string.IsNullOrEmpty(call["email"]))
            {
                Account account = Store.FindUser(call["email"]);
                participants = participants.Where(p => account != null && p.UserId == account.Id);
            }
            if (!string.IsNullOrEmpty(call["workspaceUserId"]))
            {
                long id = ToLong(call["workspaceUserId"]);
                participants = participants.Where(p => p.Id == id);
            }
            if (!string.IsNullOrEmpty(call["workspaceGroupId"]))
            {
                Group group = workspace.FindGroup(ToLong(call["workspaceGroupId"]));
                if (group == null)
                {
                    Fail(call, "404", "1-8-1-1", "Group " + call["workspaceGroupId"] + " does not exist.");
                    return;
                }
                participants = participants.Where(p => group.Members.Any(m => m.ParticipantId == p.Id));
            }
            ArcReply.GetWorkspaceUsersResponse reply = new ArcReply.GetWorkspaceUsersResponse();
            reply.WorkspaceUsers = participants.Select(p => WorkspaceUser(Store, p)).ToArray();
            Ok(call, reply);
        }

        public static ArcCommon.workspaceGroup WorkspaceGroup(Group group)
        {
            ArcCommon.workspaceGroup shape = new ArcCommon.workspaceGroup();
            shape.Id = group.Id;
            shape.GroupName = group.Name;
            shape.GroupType = group.GroupType;
            shape.FtsEnabled = group.FtsEnabled;
            shape.Note = group.Note;
            shape.Version = group.Version.ToString();
            shape.CreatedOn = Shapes.CreatedOn(DateTime.UtcNow.AddDays(-30));
            shape.LastModifiedOn = Shapes.ModifiedOn(DateTime.UtcNow.AddDays(-30));
            shape.CustomFields = Shapes.Fields(group.FieldValues);
            return shape;
        }

        /// <summary>
        /// The groups, or only those of the workspace user given as userId; members on request.
        /// </summary>
        private void WorkspaceGroups(ServerCall call)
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
            IEnumerable<Group> groups = workspace.Groups.Where(g => !g.Deleted);
            if (!string.IsNullOrEmpty(call["userId"]))
            {
                long participantId = ToLong(call["userId"]);
                groups = groups.Where(g => g.Members.Any(m => m.ParticipantId == participantId));
            }
            List<Group> list = groups.ToList();
            ArcReply.GetWorkspaceGroupResponse reply = new ArcReply.GetWorkspaceGroupResponse();
            reply.WorkspaceGroup = list.Select(WorkspaceGroup).ToArray();
            if (IsTrue(call["includeWorkspaceGroupMembers"]))
            {
                List<ArcCommon.WorkspaceGroupMember> members = new List<ArcCommon.WorkspaceGroupMember>();
                foreach (Group group in list)
                {
                    foreach (GroupMember member in group.Members.Where(m => workspace.FindParticipant(m.ParticipantId) != null))
                    {
                        ArcCommon.WorkspaceGroupMember shape = new ArcCommon.WorkspaceGroupMember();
                        shape.WorkspaceGroupId = group.Id.ToString();
                        shape.WorkspaceUserId = member.ParticipantId.ToString();
                        shape.DefaultFolderName = "";
                        shape.WorkspaceGroupRole = RolesOf(workspace, member).ToArray();
                        members.Add(shape);
                    }
                }
                reply.WorkspaceGroupMember = members.ToArray();
            }
            Ok(call, reply);
        }

        private static IEnumerable<ArcCommon.WorkspaceGroupRole> RolesOf(Workspace workspace, GroupMember member)
        {
            foreach (string name in (member.Roles ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                NameValue role = workspace.GroupRoles.FirstOrDefault(r => string.Equals(r.Value, name.Trim(), StringComparison.OrdinalIgnoreCase));
                if (role != null)
                {
                    yield return new ArcCommon.WorkspaceGroupRole { Id = role.Name, Name = role.Value, ParentRoleId = "", WorkspaceId = workspace.Id.ToString() };
                }
            }
        }

        /// <summary>
        /// Creates the listed groups; a name already in use is refused and nothing is created.
        /// </summary>
        private void CreateGroups(ServerCall call)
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
            CommRequest.GroupCreateRequest request = Replies.Read<CommRequest.GroupCreateRequest>(call["xml"]);
            if (request == null || request.WorkspaceGroupsCreate == null || request.WorkspaceGroupsCreate.Length == 0)
            {
                Fail(call, "400", "1-8-2-1", "The group create request names no group.");
                return;
            }
            foreach (ArcCommon.workspaceGroup asked in request.WorkspaceGroupsCreate)
            {
                string error = CheckGroupName(workspace, asked.GroupName, 0);
                if (error != null)
                {
                    Fail(call, "400", "1-8-2-2", error);
                    return;
                }
            }
            List<WireReply.workspaceGroupPartial> created = new List<WireReply.workspaceGroupPartial>();
            foreach (ArcCommon.workspaceGroup asked in request.WorkspaceGroupsCreate)
            {
                Group group = new Group();
                group.Id = Store.NewId();
                group.Name = asked.GroupName.Trim();
                group.GroupType = string.IsNullOrEmpty(asked.GroupType) ? "PARTICIPANT" : asked.GroupType;
                group.FtsEnabled = string.IsNullOrEmpty(asked.FtsEnabled) ? "F" : asked.FtsEnabled;
                group.Note = asked.Note ?? "";
                if (asked.CustomFields != null && asked.CustomFields.fields != null)
                {
                    group.FieldValues.AddRange(asked.CustomFields.fields.Select(f => new NameValue { Name = f.Id, Value = f.FieldValue }));
                }
                workspace.Groups.Add(group);
                created.Add(new WireReply.workspaceGroupPartial { WorkspaceGroupId = group.Id.ToString(), Version = group.Version.ToString() });
            }
            workspace.Touch();
            WireReply.GroupCreateResponse reply = new WireReply.GroupCreateResponse();
            reply.WorkspaceGroups = created.ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// Null when the name may be used for the group (0 for a new one); otherwise the reason.
        /// </summary>
        public static string CheckGroupName(Workspace workspace, string name, long groupId)
        {
            if (string.IsNullOrEmpty((name ?? "").Trim()))
            {
                return "A group needs a name.";
            }
            if (workspace.Groups.Any(g => !g.Deleted && g.Id != groupId && string.Equals(g.Name, name.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                return "A group named " + name.Trim() + " already exists.";
            }
            return null;
        }

        private void DeleteGroup(ServerCall call)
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
            Group group = workspace.FindGroup(ToLong(call["workspaceGroupId"]));
            if (group == null)
            {
                Fail(call, "404", "1-8-3-1", "Group " + call["workspaceGroupId"] + " does not exist.");
                return;
            }
            long version;
            if (long.TryParse(call["version"], out version) && version != 0 && version != group.Version)
            {
                Fail(call, "409", "1-8-3-2", "Group " + group.Name + " was changed by someone else.");
                return;
            }
            RemoveGroup(workspace, group);
            Ok(call, new WireReply.DeleteContainedResponse());
        }

        public static void RemoveGroup(Workspace workspace, Group group)
        {
            group.Deleted = true;
            workspace.Permissions.RemoveAll(p => p.GranteeId == group.Id && p.IsWorkspaceUser != "T");
            workspace.Touch();
        }

        private void WorkspaceRoles(ServerCall call)
        {
            Logon logon = Caller(call);
            Workspace workspace = logon != null ? CallerWorkspace(call, logon) : null;
            if (workspace == null)
            {
                return;
            }
            ArcReply.GetWorkspaceRolesResponse reply = new ArcReply.GetWorkspaceRolesResponse();
            reply.WorkspaceRole = workspace.AllowedRoles(RoleTypes).Select(type => new ArcCommon.workspaceRole { Id = Array.IndexOf(RoleTypes, type) + 1, Type = type }).ToArray();
            Ok(call, reply);
        }

        private void GroupRoles(ServerCall call)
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
            ArcReply.GetWorkspaceGroupRoleResponse reply = new ArcReply.GetWorkspaceGroupRoleResponse();
            reply.workspaceGroupRole = workspace.GroupRoles.Select(r => new ArcCommon.WorkspaceGroupRole
            {
                Id = r.Name,
                Name = r.Value,
                ParentRoleId = "",
                WorkspaceId = workspace.Id.ToString()
            }).ToArray();
            Ok(call, reply);
        }
    }
}
