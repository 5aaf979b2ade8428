namespace Lanvivio.Platform.ObjectImpl
{
	using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common;
    using Lanvivio.Common.Protocol.Remoting.Proxy;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
	
	/// <summary>
	/// Provides the members of workspace group
	/// </summary>
	[Serializable]
	public class GroupMembers : ISerializable
	{
		#region member variables
		
		AbstractWorkspaceUser user;
		ChangeStatus status;
		WorkspaceGroupMemberRole[] groupMemberRoles;
		public string[] groupMemberRolesStrAry;
		string defaultFolderPath;
		ChangeStatus aggregateStatus;
		#endregion member variables

		#region properties
		/// <summary>
		/// Get/sets the workspace user
		/// </summary>
		public AbstractWorkspaceUser User
		{
			get{return user;}
			set{user = value;}
		}
		/// <summary>
		/// Get/sets the change status
		/// </summary>
		public ChangeStatus Status
		{
			get{return status;}
			set{status = value;}
		}
		/// <summary>
		/// Get/sets the group member roles
		/// </summary>
		public WorkspaceGroupMemberRole[] GroupMemberRoles
		{
			get{return groupMemberRoles;}
			set{groupMemberRoles = value;}
		}
		/// <summary>
		/// Get/sets the defaultFolderPath
		/// </summary>
		public string DefaultFolderPath
		{
			get{return defaultFolderPath;}
			set{defaultFolderPath = value;}
		}
		/// <summary>
		/// Get/sets the aggregate change status
		/// </summary>
		public ChangeStatus AggregateStatus
		{
			get{return aggregateStatus;}
			set{aggregateStatus = value;}
		}
		#endregion properties

		#region methods
		/// <summary>
		/// Indicates an object status and preserving any previously set status values
		/// </summary>
		/// <param name="status">ChangeStatus</param> 
		public void setStatus(ChangeStatus status)
		{
			// The flag is ORed in only when not already fully present, so setting it twice leaves
			// it set instead of toggling it off.
			if(!hasStatus(status))
				aggregateStatus = aggregateStatus | status;
			// Setting NONE clears DELETED, and GROUP_MEMBER_CHANGES goes with it only when DELETED
			// was set; XOR is used only after hasStatus confirms the bits are on.
			if(status == ChangeStatus.NotChanged)
			{
				if(hasStatus(ChangeStatus.Deleted))
				{
					aggregateStatus = aggregateStatus ^ ChangeStatus.Deleted;
					if(hasStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE))
						aggregateStatus = aggregateStatus ^ ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE;
				}
			}
		}

		/// <summary>
		/// Removes the specified status from the object
		/// </summary>
		/// <param name="status">ChangeStatus</param> 
		public void removeStatus(ChangeStatus status)
		{
			// XOR clears the bits only because hasStatus first proves every one of them is set;
			// without that check it would turn missing bits on.
			if(hasStatus(status))
				aggregateStatus = aggregateStatus ^ status;
		}

		/// <summary>
		/// Indicates whether an object has been set with the changestatus specified
		/// </summary>
		/// <param name="status">status</param> 
		public bool hasStatus(ChangeStatus status)
		{
			// True only when every bit of the argument is set, so a combined flag needs all of its
			// parts and NONE always matches.
			if((this.aggregateStatus & status) == status)
				return true;
			return false;
		}
		#endregion methods
		#region ISerializable Members
		/// <summary>
		/// Write the state of the content to serialization info store
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// These keys must match the names read back in the deserialization constructor.
				info.AddValue("AggregateStatus", AggregateStatus);
				info.AddValue("Status", Status);
				info.AddValue("User", this.User);
				info.AddValue("DefaultFolderPath", DefaultFolderPath);
				info.AddValue("GroupMemberRoles",GroupMemberRoles);
				info.AddValue("groupMemberRolesStrAry", groupMemberRolesStrAry);
			}
			catch(Exception e)
			{
				ILCException.HandleException(e);
				throw new SaveRetrievePersistedDataException("Error saving GroupMembers", e);
			}
		}

		/// <summary>
		/// Creates an empty object
		/// </summary>
		public GroupMembers()
		{
		}

		/// <summary>
		/// Construct the object from serialization data
		/// </summary>
		public GroupMembers(SerializationInfo info, StreamingContext context)
		{
			try
			{
				AggregateStatus = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ChangeStatus));
				Status = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, "Status", typeof(ChangeStatus));
				this.User = (AbstractWorkspaceUser)PersistenceUtility.GetObjectPropertyValue(info, "User", typeof(AbstractWorkspaceUser));
				GroupMemberRoles = (WorkspaceGroupMemberRole[])PersistenceUtility.GetObjectPropertyValue(info, "GroupMemberRoles", typeof(WorkspaceGroupMemberRole[]));
				this.groupMemberRolesStrAry = (string[])PersistenceUtility.GetObjectPropertyValue(info, "groupMemberRolesStrAry", typeof(string[]));
				DefaultFolderPath = PersistenceUtility.GetStringPropertyValue(info, "DefaultFolderPath");
				// A member with no user is treated as corrupt data; this throw is caught below and
				// rethrown wrapped.
				if(this.User == null)
					throw new SaveRetrievePersistedDataException("Error retrieving GroupMembers");
			}
			catch(Exception e)
			{
				ILCException.HandleException(e);
				throw new SaveRetrievePersistedDataException("Error retrieving GroupMembers", e);
			}
		}
		#endregion ISerializable Members
	}
}
