using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that stages group permissions for a set of content. It carries three arrays: the
    /// content, the groups and the permissions. Nothing here checks that their lengths match.
    /// </summary>
    [Serializable]
    public class WorkspaceActionAddStagedGroupPermissions : AbstractAction
    {
        /// <summary>
        /// The content objects
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// The workspace groups
        /// </summary>
        private IWorkspaceUserGroup[] workspaceGroups;

        /// <summary>
        /// The group permissions
        /// </summary>
        private IGroupPermission[] groupPermissions;

        /// <summary>
        /// Gets or sets content objects
        /// </summary>
        public IBusinessObject[] ContentObjects
        {
            // Each array is stored by reference and starts out null.
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        /// <summary>
        /// Gets or sets workspace groups
        /// </summary>
        public IWorkspaceUserGroup[] WorkspaceGroups
        {
            // Null until assigned; nothing here checks it against the other arrays.
            get { return workspaceGroups; }
            set { workspaceGroups = value; }
        }

        /// <summary>
        /// Gets or sets group permission
        /// </summary>
        public IGroupPermission[] GroupPermissions
        {
            // Null until assigned, and it may differ in length from WorkspaceGroups.
            get { return groupPermissions; }
            set { groupPermissions = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionAddStagedGroupPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionAddStagedGroupPermissions(ObjectId id) : base(id)
        { }
    }
}
