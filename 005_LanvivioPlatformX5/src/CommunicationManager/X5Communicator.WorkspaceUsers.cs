/*
 * Reads workspace groups, group members, roles and users from the remote workspace service and
 * turns the returned partial records into X5 workspace objects. Most public methods follow the
 * same path. They build an ilContext from the current context's client session, pass it to a new
 * FiveXCommunicator, make one service call and map each non-null result. Groups and users built
 * this way are brought online and then registered under the workspace id before they are returned.
 * User records also carry name/value pairs, which SetNameValueInfo decodes with the status,
 * declaration, role and date helpers.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using Lanvivio.Platform.X5.Utils;
using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
using nameValueNode = Lanvivio.Platform.X5.PlatformX5WebProxies.UserService.nameValueNode;
using apiUserPartial = Lanvivio.Platform.X5.PlatformX5WebProxies.UserService.apiUserPartial;

namespace Lanvivio.Platform.X5.CommunicationManager
{
	public partial class X5Communicator : ICommunicator
	{
        /// <summary>
        /// Returns the groups in the workspace that contain the given user, leaving out null
        /// entries and the group of type "ALL". For example, results of type ALL and COLLABORATION
        /// give a one-element array. When nothing is left after filtering, or the service returns
        /// null, the method returns null rather than an empty array.
        /// </summary>
        public WorkspaceUserGroup[] GetWorkspaceGroupsContainingUser(AbstractWorkspace absWorkspace, AbstractWorkspaceUser absWorkspaceUser)
		{
			Context context = Context.currentContext;
		    // The session credentials go with every call. The IAM access token is used when it is
		    // non-empty; otherwise the plain IAM token is sent in its place.
		    var ilContext = new ilContext
		    {
		        globalSessionID = context.ClientSession.getGlobalSessionID(),
		        sessionID = context.ClientSession.getSessionID(),
		        authToken =
		            !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken())
		                ? context.ClientSession.getIAMAccessToken()
		                : context.ClientSession.getIAMToken(),
		        connectSid = context.ClientSession.getConnectSid()
		    };
            // A new communicator is built on every call, so no connection state is shared between
            // these methods.
            var fiveXCommunicator = new FiveXCommunicator(ilContext);
            var groups = new List<WorkspaceUserGroup>();
			apiGroupPartial[] results = fiveXCommunicator.getWorkspaceGroupsContainingUser(absWorkspace.ILuri, absWorkspaceUser.CurrentId);
			if (results != null)
			{
				for (int i = 0; i < results.Length; i++)
				{
					if (results[i] != null)
					{
						// The "ALL" group is dropped here, so it never reaches the caller of this
						// method.
						if (results[i].groupType == "ALL")
						{
							continue;
						}
						X5WorkspaceUserGroup grp = new X5WorkspaceUserGroup(absWorkspace)
							                           {
								                           CurrentID = results[i].URI,
								                           Name = results[i].name,
														   FtsEnabled = results[i].FTS
							                           };

						grp.GroupDetails.GroupName = results[i].name;
						// GetUserGroupType turns any type it does not recognise into WORKSPACE.
						grp.GroupDetails.GroupType = GetUserGroupType(results[i].groupType);
                        // The group is brought online before it is registered under the workspace
                        // id, and this method keeps that order.
                        grp.online();
                        grp.register(absWorkspace.Id.WorkspaceId);
                        groups.Add(grp);

					}
				}
			}

		    return groups.Count > 0 ? groups.ToArray() : null;
		}

        public WorkspaceUserGroup[] GetGroupsWorkspace(AbstractWorkspace absworkspace, bool includeGroupMembers)
        {
            return GetGroupsWorkspace(absworkspace);
        }

		public WorkspaceUserGroup[] GetGroupsWorkspace(AbstractWorkspace absworkspace)
		{
			Context context = Context.currentContext;
		    var ilContext = new ilContext
		    {
		        globalSessionID = context.ClientSession.getGlobalSessionID(),
		        sessionID = context.ClientSession.getSessionID(),
		        authToken =
		            !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken())
		                ? context.ClientSession.getIAMAccessToken()
		                : context.ClientSession.getIAMToken(),
		        connectSid = context.ClientSession.getConnectSid()
		    };
            var fiveXCommunicator = new FiveXCommunicator(ilContext);
			WorkspaceUserGroup[] groups = null;
			// The cast requires the workspace to be an X5Workspace; any other subtype throws
			// InvalidCastException. The flag passed to the service is the inverse of
			// HasAllParticipantPermissionDisabled.
			apiGroupPartial[] results = fiveXCommunicator.getGroupsInWorkspace(absworkspace.ILuri, !((X5Workspace) absworkspace).HasAllParticipantPermissionDisabled);
			if (results != null)
			{
				// The array has one slot per result, so a null result leaves a null slot that
				// callers must allow for. When the service returns null, the method returns null
				// instead of an empty array.
				groups = new WorkspaceUserGroup[results.Length];
				for (int i = 0; i < results.Length; i++)
				{
					if (results[i] != null)
					{
						X5WorkspaceUserGroup grp = new X5WorkspaceUserGroup(absworkspace)
							                           {
								                           CurrentID = results[i].URI,
							                           Name = results[i].name,
							                           FtsEnabled = results[i].FTS
						                           };
						grp.GroupDetails.GroupName = results[i].name;

						grp.GroupDetails.GroupType = GetUserGroupType(results[i].groupType);
						// A collaboration group is reported as BUYER when the service marks it as
						// a buyer group. For example, groupType "COLLABORATION" with isBuyerGroup
						// true becomes BUYER, and with false it stays COLLABORATION.
						if (grp.GroupDetails.GroupType == WorkspaceUserGroupType.COLLABORATION)
						{
							if (results[i].isBuyerGroup)
							{
								grp.GroupDetails.GroupType = WorkspaceUserGroupType.BUYER;
							}
						}

						grp.online();
                        grp.register(absworkspace.Id.WorkspaceId);
						groups[i] = grp;
					}
				}
			}


		    return groups;
		}

	    /// <summary>
	    /// Maps the service's group type string to the enum. A null or unknown string, for example
	    /// "ALL", falls to the default and becomes WORKSPACE.
	    /// </summary>
	    private static WorkspaceUserGroupType GetUserGroupType(string groupTyep)
		{
			switch (groupTyep)
			{
				case "BUYER":
					return WorkspaceUserGroupType.BUYER;
				case "COLLABORATION":
					return WorkspaceUserGroupType.COLLABORATION;
				case "WORKSPACE":
					return WorkspaceUserGroupType.WORKSPACE;
				default:
					return WorkspaceUserGroupType.WORKSPACE;
			}
		}

		/// <summary>
		/// Fills the group's member list by matching the URIs the service returns against the users
		/// already loaded in the workspace. A URI with no matching local user is skipped, so
		/// members appear only if GetWorkspaceUsers data is present. The ServerReport is returned
		/// as freshly constructed; nothing in this method writes to it.
		/// </summary>
		public ServerReport GetUsersFromGroupInWorkspace(AbstractWorkspace absworkspace, AbstractUserGroup userGroup)
		{
			Context context = Context.currentContext;
            var ilContext = new ilContext
		    {
		        globalSessionID = context.ClientSession.getGlobalSessionID(),
		        sessionID = context.ClientSession.getSessionID(),
		        authToken =
		            !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken())
		                ? context.ClientSession.getIAMAccessToken()
		                : context.ClientSession.getIAMToken(),
		        connectSid = context.ClientSession.getConnectSid()
		    };
            var fiveXCommunicator = new FiveXCommunicator(ilContext);
            var groupMembers = new List<GroupMembers>();
			var serverReport = new ServerReport();
			apiUserPartial[] results = null;
				results = fiveXCommunicator.getUsersFromGroupInWorkspace(absworkspace.ILuri, userGroup.CurrentID);

			if (results != null)
			{
				for (int i = 0; i < results.Length; i++)
				{
					if (results[i] != null)
					{
						// Every result is compared with every workspace user. A URI that appears
						// twice in the results adds the same user twice.
						foreach (IWorkspaceUser user in absworkspace.GetWorkspaceUsers())
						{
							if (user.CurrentId == results[i].URI)
							{
								var member = new GroupMembers {User = (AbstractWorkspaceUser) user};
								groupMembers.Add(member);
							}
						}
					}
				}
			}

			// setMembers is called even when the service returns null, so in that case the group
			// receives an empty list.
			userGroup.setMembers(groupMembers);
			return serverReport;
		}

		/// <summary>
		/// Returns the role names in service order. The method returns null when the service
		/// returns null, and a null entry leaves a null slot in the array.
		/// </summary>
		public string[] GetWorkspaceRoles(AbstractWorkspace absworkspace)
		{
			string[] roles = null;
			Context context = Context.currentContext;
            var ilContext = new ilContext
		    {
		        globalSessionID = context.ClientSession.getGlobalSessionID(),
		        sessionID = context.ClientSession.getSessionID(),
		        authToken =
		            !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken())
		                ? context.ClientSession.getIAMAccessToken()
		                : context.ClientSession.getIAMToken(),
		        connectSid = context.ClientSession.getConnectSid()
		    };
            var fiveXCommunicator = new FiveXCommunicator(ilContext);
			apiRolePartial[] results = fiveXCommunicator.getWorkspaceRoles(absworkspace.ILuri);
			if (results != null)
			{
				roles = new string[results.Length];
				for (int i = 0; i < results.Length; i++)
				{
					if (results[i] != null)
					{
						roles[i] = results[i].name;
					}
				}
			}

			return roles;
		}

		#region IUserCommunicator Members
        
		/// <summary>
		/// Gets Self deleted users
		/// </summary>
		public AbstractWorkspaceUser[] GetSelfDeletedUsers(AbstractWorkspace absworkspace)
		{
			return null;
		}

		/// <summary>
		/// Gets removed users
		/// </summary>
		public AbstractWorkspaceUser[] GetRemovedUsersFromWorkspace(AbstractWorkspace absworkspace)
		{
			// Maps removed users exactly as GetWorkspaceUsers maps current users. A null service
			// result gives null, and a null entry gives a null slot.
			Context context = Context.currentContext;
		    var ilContext = new ilContext
		    {
		        globalSessionID = context.ClientSession.getGlobalSessionID(),
		        sessionID = context.ClientSession.getSessionID(),
		        authToken =
		            !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken())
		                ? context.ClientSession.getIAMAccessToken()
		                : context.ClientSession.getIAMToken(),
		        connectSid = context.ClientSession.getConnectSid()
		    };
            var fiveXCommunicator = new FiveXCommunicator(ilContext);
			X5WorkspaceUser[] webUsers = null;
			apiUserPartial[] results = fiveXCommunicator.getRemovedUsersFromWorkspace(absworkspace.ILuri);
			if(results != null) 
			{
                webUsers = new X5WorkspaceUser[results.Length];
				for (int i = 0; i < results.Length; i++)
				{
					if (results[i] != null)
					{
						var wsuser = new X5WorkspaceUser(absworkspace)
							             {
								             CurrentId = results[i].URI,
								             UserDetails =
									             {
										             EmailId = results[i].email,
										             FirstName = results[i].firstName,
										             LastName = results[i].lastName,
										             Organization = results[i].org,
										             Phone = results[i].phone
									             }
							             };

					    // This runs after the contact details are set and fills only the fields
					    // that come from the name/value pairs, so the two sets of fields do not
					    // overlap.
					    SetNameValueInfo(results, i, wsuser);

					    // As with groups, the user is brought online before it is registered under
					    // the workspace id.
					    wsuser.online();
                        wsuser.register(absworkspace.Id.WorkspaceId);

					    webUsers[i] = wsuser;
					}
				}
			}
			return webUsers;
		}

		/// <summary>
		/// Get a workspace user
		/// </summary>
		public AbstractWorkspaceUser GetWorkspaceUser(AbstractWorkspace absworkspace, string workspaceUserId)
		{
					return null;
		}

		/// <summary>
		/// Gets all the workspace users
		/// </summary>
        public AbstractWorkspaceUser[] GetWorkspaceUsers(AbstractWorkspace absworkspace)
		{

			Context context = Context.currentContext;
            var ilContext = new ilContext
		    {
		        globalSessionID = context.ClientSession.getGlobalSessionID(),
		        sessionID = context.ClientSession.getSessionID(),
		        authToken =
		            !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken())
		                ? context.ClientSession.getIAMAccessToken()
		                : context.ClientSession.getIAMToken(),
		        connectSid = context.ClientSession.getConnectSid()
		    };
            var fiveXCommunicator = new FiveXCommunicator(ilContext);
			X5WorkspaceUser[] webUsers = null;
			// Each non-null result becomes an X5WorkspaceUser at the same index, so positions in
			// the returned array match the service's order.
			apiUserPartial[] results = fiveXCommunicator.getUsersFromWorkspace(absworkspace.ILuri);
            if (results != null)
            {
                webUsers = new X5WorkspaceUser[results.Length];
                for (int i = 0; i < results.Length; i++)
				{
					if (results[i] != null)
					{
						var wsuser = new X5WorkspaceUser(absworkspace)
							             {
								             CurrentId = results[i].URI,
								             UserDetails =
									             {
										             EmailId = results[i].email,
										             FirstName = results[i].firstName,
										             LastName = results[i].lastName,
										             Organization = results[i].org,
										             Phone = results[i].phone
									             }
							             };
					    SetNameValueInfo(results, i, wsuser);
                        wsuser.online();
                        wsuser.register(absworkspace.Id.WorkspaceId);
                        webUsers[i] = wsuser;  
					}
				}
			}

			return webUsers;
		}

		/// <summary>
		/// Copies the known name/value pairs of results[i] into the user's details. Unknown names
		/// are ignored, and if a name repeats, the last value wins. The info array must be
		/// non-null, because foreach over null throws.
		/// </summary>
		private static void SetNameValueInfo(apiUserPartial[] results, int i, X5WorkspaceUser wsUserResp)
		{
			foreach (nameValueNode node in results[i].info)
			{
			    switch (node.name)
			    {
			        case "primaryContact":
			            {
			                // Boolean.Parse accepts only "true" or "false", ignoring case and
			                // surrounding spaces. Any other value, for example "yes", throws
			                // FormatException and stops the mapping of this user.
			                wsUserResp.UserDetails.KeyContact = Boolean.Parse(node.value);
			                break;
			            }

			        case "roleName":
			            {
			                // The English role name is converted to the role enum by RoleHelper.
			                wsUserResp.UserDetails.Role = RoleHelper.GetWorkspaceUserRoleFromEngString(node.value);
			                break;
			            }
                    case "status":
                        {
                            // The status value must be non-null, because GetUserStatus lowercases
                            // it before matching.
                            wsUserResp.UserDetails.Status = GetUserStatus(node.value);
			                break;
			            }
			        case "declaration":
			            {
			                wsUserResp.UserDetails.Declaration = GetUserDeclaration(node.value);
			                break;
			            }
			        case "UserAddedToWsDate":
			            {
			                wsUserResp.UserDetails.CreatedDate = GetDate(node.value);
			                break;
			            }
			        case "lastUpdatedBy":
			            {
			                wsUserResp.UserDetails.LastUpdatedById = node.value;
			                break;
			            }
			        case "lastUpdatedDate":
			            {
			                wsUserResp.UserDetails.LastUpdatedDate = GetDate(node.value);
			                break;
			            }
			    }
			}
		}

		/// <summary>
		/// Returns null for a null, empty or unparsable string, and the parsed date otherwise. For
		/// example, "not a date" gives null. DateTime.TryParse reads the string using the current
		/// culture.
		/// </summary>
		private static DateTime? GetDate(string createdDateAsString)
		{
		    if (!string.IsNullOrEmpty(createdDateAsString))
		    {
		        DateTime date;
		        if (!DateTime.TryParse(createdDateAsString, out date))
		        {
		            return null;
		        }

		        return date;
		    }

		    return null;
		}

	    private static UserDeclarationType GetUserDeclaration(string declaration)
		{
			// Lowercasing makes the match case-insensitive, so "Private Side" becomes PRIVATE.
			// Unknown text becomes NOTDECLARED, and a null value throws NullReferenceException.
			switch (declaration.ToLower())
			{
				case "private side":
					return UserDeclarationType.PRIVATE;
				case "public side":
					return UserDeclarationType.PUBLIC;
				case "not declared":
					return UserDeclarationType.NOTDECLARED;
				default:
					return UserDeclarationType.NOTDECLARED;
			}
		}

		private static UserStatusType GetUserStatus(string status)
		{
			// The match ignores case, so "Inactive" becomes INACTIVE. Any value other than active
			// or inactive is treated as ACTIVE.
			switch (status.ToLower())
			{
				case "active":
					return UserStatusType.ACTIVE;
				case "inactive":
					return UserStatusType.INACTIVE;
				default:
					return UserStatusType.ACTIVE;
			}
		}

		/// <summary>
		/// Turns a role enum into its lowercase display string. HIDDENMANAGERPLUS is shown in
		/// parentheses as "(manager+)", and any role not listed falls back to "reviewer".
		/// </summary>
		private static string GetWorkspaceUserRole(WorkspaceUserRoleType roleType)
		{
			switch (roleType)
			{
				case WorkspaceUserRoleType.REVIEWER:
					return "reviewer";
				case WorkspaceUserRoleType.PREVIEWER:
					return "previewer";
				case WorkspaceUserRoleType.PUBLISHER:
					return "publisher";
				case WorkspaceUserRoleType.MANAGERLTD:
					return "manager ltd";
				case WorkspaceUserRoleType.MANAGER:
					return "manager";
				case WorkspaceUserRoleType.REVIEWERPLUS:
					return "reviewer+";
				case WorkspaceUserRoleType.PUBLISHERPLUS:
					return "publisher+";
				case WorkspaceUserRoleType.HIDDENMANAGERPLUS:
					return "(manager+)";
				case WorkspaceUserRoleType.MANAGERPLUS:
					return "manager+";
				default:
					return "reviewer";
			}
		}

		#endregion

        /// <summary>
        /// Adds the IL_CGL_ prefix to a service error code. For example, "42" becomes "IL_CGL_42".
        /// </summary>
        private  static string getCGLErrorCode(string errorCode)
        {
            return "IL_CGL_" + errorCode;
        }
		
	}
}
