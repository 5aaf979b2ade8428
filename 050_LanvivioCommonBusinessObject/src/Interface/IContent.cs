using System;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Common members of folders, documents and lists.
    /// </summary>
    public interface IContent : IBusinessObject
    {        
        string Name { get;}        
        /// <summary>
        /// Returns the same value as Name.
        /// </summary>
        string getName();
        
        /// <summary>
        /// Rename the object.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        Response Rename(string newName);

        /// <summary>
        /// Determines whether this instance can rename the specified new name.
        /// </summary>
        /// <returns></returns>
        Response CanRename();

        /// <summary>
        /// Checks a new name without applying it.
        /// </summary>
        NameValidationResponse validateRename(string newName);
        
        /// <summary>
        /// Checks a new index value without applying it.
        /// </summary>
        IndexingErrorResponce validateIndexing(string newIndex);
        
        /// <summary>
        /// Determines whether this instance [has not deleted container childrens].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [has not deleted container childrens]; otherwise, <c>false</c>.
        /// </returns>
        bool HasNotDeletedContainerChildrens { get;}

        /// <summary>
        /// Determines whether this instance [has deleted container childrens].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [has deleted container childrens]; otherwise, <c>false</c>.
        /// </returns>
        bool HasDeletedContainerChildrens { get;}
        
        /// <summary>
        /// Gets the size of the object.
        /// </summary>
        long Size { get; }

        /// <summary>
        /// Gets the type of the object.
        /// format it appropriately so that it sounds readable
        /// </summary>
        string DisplayType { get; }        

        /// <summary>
        /// Gets the last updated date.
        /// </summary>
        DateTime? LastUpdatedDate { get; }

        /// <summary>
        /// Gets the effective date.
        /// </summary>
        DateTime? EffectiveDate { get; }

        /// <summary>
        /// Gets the indexer.
        /// </summary>
        Indexer Indexer { get; }

        /// <summary>
        /// Id of the current version of the content.
        /// </summary>
        String CurrentID { get; }

        /// <summary>
        /// Gets the content versions.
        /// </summary>
        /// <value>An array of content versions</value>
        ContentVersion[] ContentVersions { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is permission applied.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is permission applied; otherwise, <c>false</c>.
        /// </value>
        bool IsPermissionApplied { get; }

        /// <summary>
        /// Gets the user permissions
        /// </summary>
        /// <value>The user permissions.</value>
        IUserPermission[] GetUserPermissions();

        /// <summary>
        /// One permission entry for each workspace group.
        /// </summary>
        IGroupPermission[] GetGroupPermissions();

        /// <summary>
        /// Gets the permission applied.
        /// </summary>
        /// <param name="workspaceGroup">The workspace group.</param>
        /// <returns></returns>
        GroupPermissionSet GetPermissionApplied( IWorkspaceUserGroup workspaceGroup );

        /// <summary>
        /// Sets the permission applied.
        /// </summary>
        /// <param name="workspaceGroup">The workspace group.</param>
        /// <param name="permissionOptionType">Type of the permission option.</param>
        /// <param name="optionValue">if set to <c>true</c> [value].</param>
        WSBResponse SetPermissionApplied( IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, Boolean optionValue );

        /// <summary>
        /// When replace is true, the given set replaces the existing group permissions. When false,
        /// the set is applied on top of them.
        /// </summary>
        WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace);

        /// <summary>
        /// CopyPermissions must run before PastePermissions, which applies what was copied.
        /// </summary>
        WSBResponse CopyPermissions();

        WSBResponse PastePermissions();
    }
}
