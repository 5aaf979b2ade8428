// Stands in for the remote content server's bulk participant calls: adding, changing and removing workspace users and groups in one request.
using System;
using System.Collections.Generic;
using System.Linq;
using GroupAsk = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGL.GroupRequest;
using GroupReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGL.GroupResponse;
using UserAsk = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CGLRequest;
using UserReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGLResponse;

namespace ContentServer
{
    public partial class Participants
    {
        partial void RegisterManagement(Router router)
        {
            router.Add("PUT", "/workspaces/users", ManageUsers);
            router.Add("PUT", "/workspaces/groups", ManageGroups);
        }

        private Workspace ManagedWorkspace(ServerCall call, Logon logon, long workspaceId)
        {
            Workspace workspace = CallerWorkspace(call, logon, workspaceId.ToString());
            if (workspace != null && !RequireManager(call, workspace, logon))
            {
                return null;
            }
            return workspace;
        }

        private static UserReply.status UserStatus(string code, string message)
        {
            return new UserReply.status { code = code, message = message };
        }

        private UserReply.detail UserDetail(Participant participant)
        {
            Account account = Store.FindUser(participant.UserId);
            return new UserReply.detail
            {
                id = participant.Id,
                idSpecified = true,
                version = participant.Version.ToString(),
                email = account.Email,
                isPlaceholderUser = "F",
                org = account.Organization,
                firstName = account.FirstName,
                firstNameSort = account.FirstName,
                firstNameAlphabetical = account.FirstName,
                lastName = account.LastName,
                lastNameSort = account.LastName,
                lastNameAlphabetical = account.LastName,
                phone = account.Phone,
                timeZone = account.TimeZone,
                country = account.Country
            };
        }

        /// <summary>
        /// Adds, changes and removes workspace users; each user gets its own status. An address with
        /// no account yet gets a new account, as an invitation does.
        /// </summary>
        private void ManageUsers(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            UserAsk.userManagementRequest request = Replies.Read<UserAsk.userManagementRequest>(call["xml"]);
            if (request == null)
            {
                Fail(call, "400", "1-8-4-1", "The user management request could not be read.");
                return;
            }
            UserReply.userManagementResponse reply = new UserReply.userManagementResponse();
            foreach (UserAsk.addUsersRequest add in request.addUsersRequest ?? new UserAsk.addUsersRequest[0])
            {
                Workspace workspace = ManagedWorkspace(call, logon, add.workspaceId);
                if (workspace == null)
                {
                    return;
                }
                List<UserReply.user> results = new List<UserReply.user>();
                foreach (UserAsk.userData asked in add.user ?? new UserAsk.userData[0])
                {
                    results.Add(AddUser(workspace, asked));
                }
                reply.addUsersResponse = new UserReply.addUsersResponse { workspaceId = workspace.Id, user = results.ToArray() };
            }
            foreach (UserAsk.updateUsersRequest update in request.updateUsersRequest ?? new UserAsk.updateUsersRequest[0])
            {
                Workspace workspace = ManagedWorkspace(call, logon, update.workspaceId);
                if (workspace == null)
                {
                    return;
                }
                List<UserReply.user> results = new List<UserReply.user>();
                foreach (UserAsk.userData asked in update.user ?? new UserAsk.userData[0])
                {
                    results.Add(UpdateUser(workspace, asked));
                }
                reply.updateUsersResponse = new UserReply.updateUsersResponse { workspaceId = workspace.Id, user = results.ToArray() };
            }
            foreach (UserAsk.removeUsersRequest remove in request.removeUsersRequest ?? new UserAsk.removeUsersRequest[0])
            {
                Workspace workspace = ManagedWorkspace(call, logon, remove.workspaceId);
                if (workspace == null)
                {
                    return;
                }
                List<UserReply.user> results = new List<UserReply.user>();
                foreach (UserAsk.userPartialType asked in remove.user ?? new UserAsk.userPartialType[0])
                {
                    Participant participant = workspace.FindParticipant(asked.id);
                    if (participant == null)
                    {
                        results.Add(new UserReply.user { status = UserStatus("404", "Workspace user " + asked.id + " does not exist.") });
                        continue;
                    }
                    if (participant.UserId == logon.UserId)
                    {
                        results.Add(new UserReply.user { status = UserStatus("403", "You cannot remove yourself."), detail = UserDetail(participant) });
                        continue;
                    }
                    participant.Removed = true;
                    participant.Version++;
                    foreach (Group group in workspace.Groups)
                    {
                        group.Members.RemoveAll(m => m.ParticipantId == participant.Id);
                    }
                    workspace.Permissions.RemoveAll(p => p.GranteeId == participant.Id && p.IsWorkspaceUser == "T");
                    results.Add(new UserReply.user { status = UserStatus("200", ""), detail = UserDetail(participant) });
                }
                reply.removeUsersResponse = new UserReply.removeUsersResponse { workspaceId = workspace.Id, user = results.ToArray() };
                workspace.Touch();
            }
            Ok(call, reply);
        }

        private UserReply.user AddUser(Workspace workspace, UserAsk.userData asked)
        {
            if (string.IsNullOrEmpty((asked.email ?? "").Trim()) || !asked.email.Contains("@"))
            {
                return new UserReply.user { status = UserStatus("400", "A participant needs an e-mail address.") };
            }
            string role = string.IsNullOrEmpty(asked.role) ? "REVIEWER" : asked.role;
            if (!RoleTypes.Contains(role))
            {
                return new UserReply.user { status = UserStatus("400", "Role " + role + " does not exist.") };
            }
            Account account = Store.FindUser(asked.email);
            if (account == null)
            {
                account = new Account();
                account.Id = Store.NewId();
                account.Email = asked.email.Trim();
                account.FirstName = asked.firstName ?? "";
                account.LastName = asked.lastName ?? "";
                account.Organization = asked.org ?? "";
                account.Phone = asked.phone ?? "";
                account.TimeZone = asked.zoneName ?? "";
                if (asked.address != null && !string.IsNullOrEmpty(asked.address.country))
                {
                    account.Country = asked.address.country;
                }
                Store.Users.Add(account);
            }
            if (workspace.FindParticipantForUser(account.Id) != null)
            {
                return new UserReply.user { status = UserStatus("409", account.Email + " is already a participant."), detail = UserDetail(workspace.FindParticipantForUser(account.Id)) };
            }
            Participant participant = new Participant();
            participant.Id = Store.NewId();
            participant.UserId = account.Id;
            participant.Role = role;
            participant.KeyContact = Replies.Flag(asked.isKeyContactSpecified && asked.isKeyContact);
            workspace.Participants.Add(participant);
            workspace.Touch();
            return new UserReply.user { status = UserStatus("200", ""), detail = UserDetail(participant) };
        }

        private UserReply.user UpdateUser(Workspace workspace, UserAsk.userData asked)
        {
            Participant participant = workspace.FindParticipant(asked.id);
            if (participant == null)
            {
                return new UserReply.user { status = UserStatus("404", "Workspace user " + asked.id + " does not exist.") };
            }
            long version;
            if (long.TryParse(asked.version, out version) && version != participant.Version)
            {
                return new UserReply.user { status = UserStatus("409", "Workspace user " + asked.id + " was changed by someone else."), detail = UserDetail(participant) };
            }
            if (!string.IsNullOrEmpty(asked.role))
            {
                if (!RoleTypes.Contains(asked.role))
                {
                    return new UserReply.user { status = UserStatus("400", "Role " + asked.role + " does not exist.") };
                }
                participant.Role = asked.role;
            }
            if (asked.isKeyContactSpecified)
            {
                participant.KeyContact = Replies.Flag(asked.isKeyContact);
            }
            Account account = Store.FindUser(participant.UserId);
            if (!string.IsNullOrEmpty(asked.firstName))
            {
                account.FirstName = asked.firstName;
            }
            if (!string.IsNullOrEmpty(asked.lastName))
            {
                account.LastName = asked.lastName;
            }
            if (asked.org != null)
            {
                account.Organization = asked.org;
            }
            if (asked.phone != null)
            {
                account.Phone = asked.phone;
            }
            participant.Version++;
            workspace.Touch();
            return new UserReply.user { status = UserStatus("200", ""), detail = UserDetail(participant) };
        }

        private static GroupReply.status GroupStatus(string code, string message)
        {
            return new GroupReply.status { code = code, message = message };
        }

        private static GroupReply.group GroupResult(string code, string message, Group group)
        {
            GroupReply.group result = new GroupReply.group { status = GroupStatus(code, message) };
            if (group != null)
            {
                result.detail = new GroupReply.detail { id = group.Id, idSpecified = true, version = group.Version.ToString() };
            }
            return result;
        }

        /// <summary>
        /// Creates, changes (with member adds, role changes and removals) and deletes groups; each
        /// group gets its own status.
        /// </summary>
        private void ManageGroups(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            GroupAsk.groupManagementRequest request = Replies.Read<GroupAsk.groupManagementRequest>(call["xml"]);
            if (request == null)
            {
                Fail(call, "400", "1-8-5-1", "The group management request could not be read.");
                return;
            }
            GroupReply.groupManagementResponse reply = new GroupReply.groupManagementResponse();
            foreach (GroupAsk.createGroupsRequest create in request.createGroupsRequest ?? new GroupAsk.createGroupsRequest[0])
            {
                Workspace workspace = ManagedWorkspace(call, logon, create.workspaceId);
                if (workspace == null)
                {
                    return;
                }
                List<GroupReply.group> results = new List<GroupReply.group>();
                foreach (GroupAsk.createGroupsRequestGroup asked in create.group ?? new GroupAsk.createGroupsRequestGroup[0])
                {
                    string error = CheckGroupName(workspace, asked.name, 0);
                    string memberError = UnknownMember(workspace, asked.addMembers);
                    if (error != null || memberError != null)
                    {
                        results.Add(GroupResult(error != null ? "400" : "404", error ?? memberError, null));
                        continue;
                    }
                    Group group = new Group();
                    group.Id = Store.NewId();
                    group.Name = asked.name.Trim();
                    group.Note = asked.note ?? "";
                    group.GroupType = string.IsNullOrEmpty(asked.type) ? "PARTICIPANT" : asked.type;
                    group.FtsEnabled = Replies.Flag(asked.ftsEnabledSpecified && asked.ftsEnabled);
                    SetGroupFields(group, asked.customFields);
                    AddMembers(workspace, group, asked.addMembers);
                    workspace.Groups.Add(group);
                    results.Add(GroupResult("200", "", group));
                }
                reply.createGroupsResponse = new GroupReply.createGroupsResponse { workspaceId = workspace.Id, group = results.ToArray() };
                workspace.Touch();
            }
            foreach (GroupAsk.updateGroupsRequest update in request.updateGroupsRequest ?? new GroupAsk.updateGroupsRequest[0])
            {
                Workspace workspace = ManagedWorkspace(call, logon, update.workspaceId);
                if (workspace == null)
                {
                    return;
                }
                List<GroupReply.group> results = new List<GroupReply.group>();
                foreach (GroupAsk.updateGroupsRequestGroup asked in update.group ?? new GroupAsk.updateGroupsRequestGroup[0])
                {
                    Group group = workspace.FindGroup(asked.id);
                    if (group == null)
                    {
                        results.Add(GroupResult("404", "Group " + asked.id + " does not exist.", null));
                        continue;
                    }
                    long version;
                    if (long.TryParse(asked.version, out version) && version != group.Version)
                    {
                        results.Add(GroupResult("409", "Group " + group.Name + " was changed by someone else.", group));
                        continue;
                    }
                    string error = string.IsNullOrEmpty(asked.name) ? null : CheckGroupName(workspace, asked.name, group.Id);
                    string memberError = UnknownMember(workspace, asked.addMembers) ?? UnknownMember(workspace, asked.updateMembers);
                    if (error != null || memberError != null)
                    {
                        results.Add(GroupResult(error != null ? "400" : "404", error ?? memberError, group));
                        continue;
                    }
                    if (!string.IsNullOrEmpty(asked.name))
                    {
                        group.Name = asked.name.Trim();
                    }
                    if (asked.note != null)
                    {
                        group.Note = asked.note;
                    }
                    if (!string.IsNullOrEmpty(asked.type))
                    {
                        group.GroupType = asked.type;
                    }
                    if (asked.ftsEnabledSpecified)
                    {
                        group.FtsEnabled = Replies.Flag(asked.ftsEnabled);
                    }
                    SetGroupFields(group, asked.customFields);
                    AddMembers(workspace, group, asked.addMembers);
                    AddMembers(workspace, group, asked.updateMembers);
                    foreach (GroupAsk.UserPartialData removed in asked.removeMembers ?? new GroupAsk.UserPartialData[0])
                    {
                        group.Members.RemoveAll(m => m.ParticipantId == removed.id);
                    }
                    group.Version++;
                    results.Add(GroupResult("200", "", group));
                }
                reply.updateGroupsResponse = new GroupReply.updateGroupsResponse { workspaceId = workspace.Id, group = results.ToArray() };
                workspace.Touch();
            }
            foreach (GroupAsk.deleteGroupsRequest delete in request.deleteGroupsRequest ?? new GroupAsk.deleteGroupsRequest[0])
            {
                Workspace workspace = ManagedWorkspace(call, logon, delete.workspaceId);
                if (workspace == null)
                {
                    return;
                }
                List<GroupReply.group> results = new List<GroupReply.group>();
                foreach (GroupAsk.deleteGroupsRequestGroup asked in delete.group ?? new GroupAsk.deleteGroupsRequestGroup[0])
                {
                    Group group = workspace.FindGroup(asked.id);
                    if (group == null)
                    {
                        results.Add(GroupResult("404", "Group " + asked.id + " does not exist.", null));
                        continue;
                    }
                    RemoveGroup(workspace, group);
                    results.Add(GroupResult("200", "", group));
                }
                reply.deleteGroupsResponse = new GroupReply.deleteGroupsResponse { workspaceId = workspace.Id, group = results.ToArray() };
            }
            Ok(call, reply);
        }

        private static string UnknownMember(Workspace workspace, GroupAsk.userData[] members)
        {
            foreach (GroupAsk.userData member in members ?? new GroupAsk.userData[0])
            {
                if (workspace.FindParticipant(member.id) == null)
                {
                    return "Workspace user " + member.id + " does not exist.";
                }
            }
            return null;
        }

        private static void AddMembers(Workspace workspace, Group group, GroupAsk.userData[] members)
        {
            foreach (GroupAsk.userData asked in members ?? new GroupAsk.userData[0])
            {
                GroupMember member = group.Members.FirstOrDefault(m => m.ParticipantId == asked.id);
                if (member == null)
                {
                    member = new GroupMember { ParticipantId = asked.id };
                    group.Members.Add(member);
                }
                if (asked.groupRoles != null)
                {
                    member.Roles = string.Join(",", asked.groupRoles
                        .Select(r => workspace.GroupRoles.FirstOrDefault(role => role.Name == r.id.ToString()))
                        .Where(r => r != null).Select(r => r.Value));
                }
            }
        }

        private static void SetGroupFields(Group group, GroupAsk.CustomFieldData[] fields)
        {
            foreach (GroupAsk.CustomFieldData field in fields ?? new GroupAsk.CustomFieldData[0])
            {
                string id = field.id.ToString();
                NameValue value = group.FieldValues.FirstOrDefault(f => f.Name == id);
                if (value == null)
                {
                    value = new NameValue { Name = id };
                    group.FieldValues.Add(value);
                }
                value.Value = field.value ?? "";
            }
        }
    }
}
