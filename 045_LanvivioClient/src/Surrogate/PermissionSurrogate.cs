/*
 * Wraps a core IPermission and exposes its protection type and the PermissionApplied value for
 * each right as read-only properties. Every read goes to the core.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class PermissionSurrogate : AbstractSurrogate, IPermission
    {
        public PermissionSurrogate()
        {
        }

        public PermissionSurrogate(IPermission core)
            : base(core)
        {
        }

        /// <summary>
        /// The cast uses as, so a null or non-IPermission core makes every property throw
        /// NullReferenceException.
        /// </summary>
        private IPermission getCore()
        {
            return core as IPermission;
        }

        public ProtectionType ProtectionType
        {
            get { return getCore().ProtectionType; }
        }

        public PermissionApplied IsControlAllowed
        {
            // These names carry an Is prefix, unlike the matching GroupPermissionSurrogate
            // members, because each class must match its own interface's member names.
            get { return getCore().IsControlAllowed; }
        }

        public PermissionApplied IsSeeAllowed
        {
            get { return getCore().IsSeeAllowed; }
        }

        public PermissionApplied IsCreateAllowed
        {
            get { return getCore().IsCreateAllowed; }
        }

        public PermissionApplied IsFolderCreateAllowed
        {
            get { return getCore().IsFolderCreateAllowed; }
        }

        public PermissionApplied IsFolderCFUpdateAllowed
        {
            get { return getCore().IsFolderCFUpdateAllowed; }
        }
    }
}
