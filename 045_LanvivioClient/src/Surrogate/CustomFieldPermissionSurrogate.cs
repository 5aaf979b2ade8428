/*
 * Wraps one custom-field permission behind ICustomFieldPermission, reading the permission and the
 * workspace role from the core and sending permission changes to it.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class CustomFieldPermissionSurrogate  :  AbstractSurrogate, ICustomFieldPermission
    {
        #region Constructor
        public CustomFieldPermissionSurrogate() { }
        public CustomFieldPermissionSurrogate(ICustomFieldPermission core)
            : base(core) { }
        private ICustomFieldPermission getCore()
        {
            return core as ICustomFieldPermission;
        }
        #endregion

    

        /// <summary>
        /// Nullable: a null from the core is passed through, and UpdateCustomFieldPermission
        /// likewise forwards a null argument unchanged.
        /// </summary>
        public CustomFieldPermissionType? Permission
        {
            get { return getCore().Permission; }
        }

        public WorkspaceUserRoleType WorkspaceRole
        {
            get { return getCore().WorkspaceRole; }
        }

        public bool IsReadOnly
        {
            get { return getCore().IsReadOnly; }
        }

        /// <summary>
        /// The returned WSBResponse is the core's; nothing here refreshes Permission.
        /// </summary>
        public WSBResponse UpdateCustomFieldPermission(CustomFieldPermissionType? permission)
        {
            return getCore().UpdateCustomFieldPermission(permission); 
        }
    }
}
