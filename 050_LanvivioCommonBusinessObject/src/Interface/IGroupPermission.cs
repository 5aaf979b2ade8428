using System;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
	/// <summary>
	/// One group's permission on a content item. Instances can be compared, so a list of them can
	/// be sorted.
	/// </summary>
	public interface IGroupPermission : IBusinessObject, IComparable
	{
		/// <summary>
		/// Gets the permission.
		/// </summary>
		IPermission Permission { get; }

		/// <summary>
		/// Gets the type of the group.
		/// </summary>
		WorkspaceUserGroupType GroupType { get; }

		/// <summary>
		/// Gets or sets the name of the workspace user group.
		/// </summary>
		/// <value>The name of the workspace user group.</value>
		IWorkspaceUserGroup WorkspaceUserGroup { get; set; }

		/// <summary>
		/// Gets the permission text.
		/// </summary>
		/// <returns></returns>
		string GetPermissionText();
        
		/// <summary>
		/// Gets the type of the protection.
		/// </summary>
		ProtectionType ProtectionType { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is see allowed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is see allowed; otherwise, <c>false</c>.
        /// </value>
		PermissionApplied SeeAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is control allowed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is control allowed; otherwise, <c>false</c>.
        /// </value>
		PermissionApplied ControlAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is create allowed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is create allowed; otherwise, <c>false</c>.
        /// </value>
        PermissionApplied CreateAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is folder create allowed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is  folder create allowed; otherwise, <c>false</c>.
        /// </value>
        PermissionApplied FolderCreateAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is folder CF update allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is folder CF update allowed; otherwise, <c>false</c>.
        /// </value>
        PermissionApplied FolderCFUpdateAllowed { get; }
		
		/// <summary>
		/// Whether the permission is inherited.
		/// </summary>
		PermissionApplied IsInherited { get; } 

		/// <summary>
		/// Override state. IsOverrideAvailable tells whether SetOverride can be used.
		/// </summary>
		PermissionApplied OverridePermission { get; } 

		bool IsOverrideAvailable { get; }
		
		/// <summary>
		/// Returns every value in one GroupPermissionDetails struct.
		/// </summary>
		GroupPermissionDetails GetGroupPermissionDetails();
		
		/// <summary>
		/// Gets the control availability.
		/// </summary>
		bool IsControlAvailable { get; }

		/// <summary>
		/// Gets the create allowed availability.
		/// </summary>
		bool IsCreateAllowedAvailable { get; }

        /// <summary>
        /// Gets the folder create allowed availability.
        /// </summary>
        bool IsFolderCreateAllowedAvailable { get; }

        /// <summary>
        /// Gets the folder CF update allowed availability.
        /// </summary>
        bool IsFolderCFUpdateAllowedAvailable { get; }

        /// <summary>
		/// Gets the protection availability.
		/// </summary>
		bool IsProtectionAvailable { get; }		

        /// <summary>
        /// Sets the see.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
		WSBResponse SetSee(Boolean value);

        /// <summary>
        /// Sets the control.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
		WSBResponse SetControl(Boolean value);

        /// <summary>
        /// Sets the type of the protection.
        /// </summary>
        /// <param name="value">The value.</param>
		WSBResponse SetProtectionType(ProtectionType value);

        /// <summary>
        /// Sets the create allowed.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        WSBResponse SetCreate(bool value);

        /// <summary>
        /// Sets the folder create allowed.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        WSBResponse SetCreateFolder(bool value);

        /// <summary>
        /// Sets the folder CF update allowed.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        WSBResponse SetUpdateFolderCF(bool value);

        /// <summary>
        /// Sets the override.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
		WSBResponse SetOverride(Boolean value);	  
	}
}
