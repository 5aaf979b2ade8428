using Lanvivio.Common.BusinessObject.Interface;
using System;


namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that sets one permission option for a workspace group. The group, the option being
    /// set and its new value travel together.
    /// </summary>
    [Serializable]
    public class ContentActionSetPermissionApplied : AbstractAction
    {
        /// <summary>
        /// Gets or sets workspaceGroup
        /// </summary>
        public IWorkspaceUserGroup WorkspaceGroup
        {
            // Null until assigned; the request is only meaningful once a group is given.
            get { return workspaceGroup; }
            set { workspaceGroup = value; }
        }

        /// <summary>
        /// Gets or sets permissionOptionType
        /// </summary>
        public PermissionOptionType PermissionOptionType
        {
            // Holds the enum default (zero) until set, so an unset request still names some
            // option.
            get { return permissionOptionType; }
            set { permissionOptionType = value; }
        }

        /// <summary>
        /// Gets or sets optionValue
        /// </summary>
        public bool OptionValue
        {
            // Defaults to false, so an unset request turns the chosen option off.
            get { return optionValue; }
            set { optionValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the ContentActionSetPermissionApplied class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public ContentActionSetPermissionApplied(ObjectId id) : base(id)
        {}

        /// <summary>
        /// The IWorkspaceUserGroup interface to set the workspace group
        /// </summary>
        private IWorkspaceUserGroup workspaceGroup;

        /// <summary>
        /// The permission option type
        /// </summary>
        private PermissionOptionType permissionOptionType;

        /// <summary>
        /// The option value
        /// </summary>
        private bool optionValue;
    }
}
