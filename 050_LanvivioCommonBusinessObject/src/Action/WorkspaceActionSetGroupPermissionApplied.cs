/*
 * Serializable action that carries a workspace user group, a PermissionOptionType and a bool
 * OptionValue, each in a plain field with no checks. Until they are set, the group is null, the
 * option type holds the enum's default value and OptionValue is false, so an unset flag cannot be
 * told apart from an explicit false.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionSetGroupPermissionApplied : AbstractAction
    {
        private IWorkspaceUserGroup workspaceGroup;

        private PermissionOptionType permissionOptionType;

        /// <summary>
        /// A plain bool, not a nullable one, so false is both the default and a value a caller may
        /// set on purpose.
        /// </summary>
        private bool optionValue;

        public WorkspaceActionSetGroupPermissionApplied(ObjectId id) : base(id){}

        public IWorkspaceUserGroup WorkspaceGroup
        {
            get { return workspaceGroup; }
            set { workspaceGroup = value; }
        }

        public PermissionOptionType PermissionOptionType
        {
            get { return permissionOptionType; }
            set { permissionOptionType = value; }
        }

        public bool OptionValue
        {
            get { return optionValue; }
            set { optionValue = value; }
        }

    }
}
