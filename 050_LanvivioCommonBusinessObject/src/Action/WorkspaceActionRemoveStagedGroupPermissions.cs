using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that removes staged group permissions from content. It carries two permission
    /// arrays: the current set and the subset to remove.
    /// </summary>
    [Serializable]
    public class WorkspaceActionRemoveStagedGroupPermissions : AbstractAction
    {
        /// <summary>
        /// The content objects
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// The group permissions
        /// </summary>
        private IGroupPermission[] groupPermissions;

        /// <summary>
        /// The permissions to be removed
        /// </summary>
        private IGroupPermission[] permissionsToBeRemoved;

        /// <summary>
        /// Gets or sets content objects
        /// </summary>
        public IBusinessObject[] ContentObjects
        {
            // Null until assigned, and the array is held by reference.
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        /// <summary>
        /// Gets or sets group permission
        /// </summary>
        public IGroupPermission[] GroupPermissions
        {
            // Null until assigned; it is kept separate from PermissionsToBeRemoved.
            get { return groupPermissions; }
            set { groupPermissions = value; }
        }

        /// <summary>
        /// Gets or sets permissions to be removed
        /// </summary>
        public IGroupPermission[] PermissionsToBeRemoved
        {
            // Null until assigned; nothing here checks that it is a subset of GroupPermissions.
            get { return permissionsToBeRemoved; }
            set { permissionsToBeRemoved = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionRemoveStagedGroupPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionRemoveStagedGroupPermissions(ObjectId id) : base(id)
        { }
    }
}
