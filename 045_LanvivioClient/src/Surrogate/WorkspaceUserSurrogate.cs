/*
 * Stands in for an IWorkspaceUser, forwarding details, group membership, identifiers and the
 * cloning role to the core that AbstractSurrogate holds. Every member goes through getCore on each
 * call and returns the core's value unchanged.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class WorkspaceUserSurrogate : AbstractSurrogate, IWorkspaceUser
    {
        public WorkspaceUserSurrogate()
            : base()
        { }

        public WorkspaceUserSurrogate(IWorkspaceUser core)
            : base(core)
        { }

        private IWorkspaceUser getCore()
        {
            return core as IWorkspaceUser;
        }

        public Lanvivio.Common.WSBResponse Update(WorkspaceUserDetails userDetails)
        {
            return getCore().Update(userDetails);
        }

        public string CurrentId
        {
            get { return getCore().CurrentId; }
        }


        public WorkspaceUserDetails UserDetails
        {
            get { return getCore().UserDetails; }
        }


        public IWorkspaceUserGroup[] MembersOf
        {
            get { return getCore().MembersOf; }
        }



        public WorkspaceUserRoleType? RoleTypeForCloning
        {
            get { return getCore().RoleTypeForCloning; }
        }

        /// <summary>
        /// roleType is nullable and null is forwarded as is; RoleTypeForCloning reads the value
        /// back from the core on each access, so it never shows a value stored here.
        /// </summary>
        public WSBResponse UpdateRoleTypeForCloning(WorkspaceUserRoleType? roleType)
        {
            return getCore().UpdateRoleTypeForCloning( roleType);
        }

        public string UserID
        {
            get { return getCore().UserID; }
        }


    }
}
