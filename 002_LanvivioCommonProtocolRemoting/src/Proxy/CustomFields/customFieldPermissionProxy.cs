using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields
{
    [Serializable]
    public class CustomFieldPermissionProxy : AbstractProxy, ICustomFieldPermission
    {
        private CustomFieldPermissionType? permission;
        private Boolean isReadOnly;
        private WorkspaceUserRoleType workspaceRole;

        public CustomFieldPermissionProxy(ObjectId id) : base(id)
        {
        }

        public CustomFieldPermissionType? Permission
        {
            get
            {
                return permission;
            }
            set
            {
                permission = value;
            }
        }
        public Boolean IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
            }
        }
        public WorkspaceUserRoleType WorkspaceRole
        {
            get
            {
                return workspaceRole;
            }
            set
            {
                workspaceRole = value;
            }
        }

        /// <summary>
        /// A null permission is allowed and is sent as is. The local permission field is not
        /// updated here, so Permission returns the old value until it is reassigned.
        /// </summary>
        public WSBResponse UpdateCustomFieldPermission(CustomFieldPermissionType? permission)
        {
            var action = new CustomFieldActionSetPermission(Id);
            action.Permission = permission;

            return (WSBResponse)send(action);
        }
    }
}
