/*
 * Keeps one shared copy of a content item together with its explicit and parent group permissions,
 * to be read back later through its properties. SetContentPermissions fills the store,
 * IsClipboardEmpty reports whether it holds anything usable, and EmptyClipboard clears all three
 * fields. GroupPermissionObject is a separate serializable holder for one group's permission
 * flags, protection type and override flag.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
	public sealed class ContentPermissionsClipboard
	{
		private IContent contentObject = null;
		public IContent ContentObject
		{
			get { return this.contentObject; }
			set { this.contentObject = value; }
		}

		private IGroupPermission[] explicitContentPermissions = null;
		public IGroupPermission[] ExplicitContentPermissions
		{
			get { return this.explicitContentPermissions; }
			set { this.explicitContentPermissions = value; }
		}

		private IGroupPermission[] parentContentPermissions = null;
		public IGroupPermission[] ParentContentPermissions
		{
			get { return this.parentContentPermissions; }
			set { this.parentContentPermissions = value; }
		}

		private ContentPermissionsClipboard()
		{
		}

		/// <summary>
		/// Created eagerly by the static initializer; with the private constructor this is the only
		/// instance, reached through Instance.
		/// </summary>
		private static readonly ContentPermissionsClipboard instance = new ContentPermissionsClipboard();

		public static ContentPermissionsClipboard Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Returns false only when a content object is set and at least one of the two permission
		/// arrays has elements; a content object with no permissions counts as empty.
		/// </summary>
		public bool IsClipboardEmpty()
		{
			if (this.contentObject != null)
			{
				if ((this.explicitContentPermissions != null && this.explicitContentPermissions.Length != 0) ||
					(this.parentContentPermissions != null && this.parentContentPermissions.Length != 0))
				{
					return false;
				}
			}
			return true;
		}

		public void EmptyClipboard()
		{
			this.contentObject = null;
			this.explicitContentPermissions = null;
			this.parentContentPermissions = null;
		}

		public void SetContentPermissions(IContent contentObject, IGroupPermission[] explicitPermissions, IGroupPermission[] parentPermissions)
		{
			// A null content object leaves the current clipboard untouched rather than clearing
			// it.
			if (contentObject != null)
			{
				// Both arrays are reset first so that a permission set omitted in this call does
				// not survive from the previous one.
				explicitContentPermissions = null;
				parentContentPermissions = null;

				this.contentObject = contentObject;
				if (explicitPermissions != null && explicitPermissions.Length > 0)
				{
					// The caller's array is copied into a new one, so later changes to that array
					// do not alter the clipboard, though the permission objects themselves are
					// shared references. Null or empty input leaves the field null.
					explicitContentPermissions = new IGroupPermission[explicitPermissions.Length];
					System.Array.Copy(explicitPermissions, explicitContentPermissions, explicitPermissions.Length);
				}
				if (parentPermissions != null && parentPermissions.Length > 0)
				{
					parentContentPermissions = new IGroupPermission[parentPermissions.Length];
					System.Array.Copy(parentPermissions, parentContentPermissions, parentPermissions.Length);
				}
			}
		}
	}

	[Serializable()]
	public class GroupPermissionObject
	{
		private IWorkspaceUserGroup workspaceGroup;
		public IWorkspaceUserGroup WorkspaceGroup
		{
			get
			{
				return this.workspaceGroup;
			}
			set
			{
				this.workspaceGroup = value;
			}
		}
		private bool seeAllowed;
		public bool SeeAllowed
		{
			get
			{
				return this.seeAllowed;
			}
			set
			{
				this.seeAllowed = value;
			}
		}
		private bool controlAllowed;
		public bool ControlAllowed
		{
			get
			{
				return this.controlAllowed;
			}
			set
			{
				this.controlAllowed = value;
			}
		}
		private bool createAllowed;
		public bool CreateAllowed
		{
			get
			{
				return this.createAllowed;
			}
			set
			{
				this.createAllowed = value;
			}
		}
        public bool FolderCreateAllowed { get; set; }
        public bool FolderCFUpdateAllowed { get; set; }
		private ProtectionType protection;
		public ProtectionType Protection
		{
			get
			{
				return this.protection;
			}
			set
			{
				this.protection = value;
			}
		}
		private bool overridePermission;
		public bool OverridePermission
		{
			get
			{
				return this.overridePermission;
			}
			set
			{
				this.overridePermission = value;
			}
		}
	}
}
