/*
 * Wraps another IUserPermission and, unlike the read-only surrogates, forwards both reads and
 * writes of its permission and workspace user to the wrapped object.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
	[Serializable]
	public class UserPermissionSurrogate : AbstractSurrogate, IUserPermission
	{
		public UserPermissionSurrogate()
		{
		}
		
		public UserPermissionSurrogate(IUserPermission core) :  base(core)
		{					
		}
		
		/// <summary>
		/// A null or non-IUserPermission core gives null here, so both the getters and the setters
		/// would throw.
		/// </summary>
		private IUserPermission getCore()
		{			
			return core as IUserPermission;
		}
		
		
		# region IUserPermission Members

		/// <summary>
		/// The setter stores nothing locally; the value goes straight to the core's own Permission
		/// setter.
		/// </summary>
		public Lanvivio.Common.BusinessObject.Interface.IPermission Permission
		{
			get
			{				
				return getCore().Permission;
			}
			set
			{
				getCore().Permission = value;
			}
		}

		public Lanvivio.Common.BusinessObject.Interface.IWorkspaceUser WorkspaceUser
		{
			get
			{				
				return getCore().WorkspaceUser;
			}
			set
			{
				getCore().WorkspaceUser = value;
			}
		}
		
		public string GetPermissionText()
		{			
			return getCore().GetPermissionText();
		}
		

		#endregion
	}
}
