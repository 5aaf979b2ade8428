using Lanvivio.Common.BusinessObject.Interface;
using System;


namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that sets one permission option across many group permissions. The permissions, the
    /// option and its value travel together.
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetPermissionApplied : AbstractAction
    {
        /// <summary>
        /// The group permissions
        /// </summary>
        private IGroupPermission[] groupPermissions;

        /// <summary>
        /// The option type
        /// </summary>
        private PermissionOptionType optionType;

        /// <summary>
        /// The option value
        /// </summary>
        private bool optionValue;

        /// <summary>
        /// Gets or sets GroupPermission
        /// </summary>
        public IGroupPermission[] GroupPermissions
        {
            // Null until assigned; the array is shared by reference.
            get { return groupPermissions; }
            set { groupPermissions = value; }
        }

        /// <summary>
        /// Gets or sets optionType
        /// </summary>
        public PermissionOptionType OptionType
        {
            // Holds the enum default (zero) until set, so an unset request still names an option.
            get { return optionType; }
            set { optionType = value; }
        }

        /// <summary>
        /// Gets or sets optionValue
        /// </summary>
        public bool OptionValue
        {
            // Defaults to false, so an unset request turns the option off on every listed
            // permission.
            get { return optionValue; }
            set { optionValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionSetPermissionApplied class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionSetPermissionApplied(ObjectId id) : base(id)
        { }
    }
}
