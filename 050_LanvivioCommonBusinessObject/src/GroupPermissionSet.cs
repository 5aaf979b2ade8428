/*
 * Bundles six PermissionApplied values into one serializable record, one value per kind of
 * permission. The parameterless constructor sets all six to None. The other constructor takes all
 * six at once, in its own parameter order. After construction, each property reads or replaces one
 * value independently of the others.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class GroupPermissionSet
    {
        private PermissionApplied seePermission;
        private PermissionApplied controlPermission;
        private PermissionApplied createAllowedPermission;
        private PermissionApplied protectPermission;
        private PermissionApplied printProtectPermission;
        private PermissionApplied overridePermission;

        public PermissionApplied SeePermission
        {
            get { return seePermission; }
            set { seePermission = value; }
        }
        public PermissionApplied ControlPermission
        {
            get { return controlPermission; }
            set { controlPermission = value; }
        }
        public PermissionApplied CreateAllowedPermission
        {
            get { return createAllowedPermission; }
            set { createAllowedPermission = value; }
        }
        public PermissionApplied ProtectPermission
        {
            get { return protectPermission; }
            set { protectPermission = value; }
        }
        public PermissionApplied PrintProtectPermission
        {
            get { return printProtectPermission; }
            set { printProtectPermission = value; }
        }
        public PermissionApplied OverridePermission
        {
            get { return overridePermission; }
            set { overridePermission = value; }
        }

        /// <summary>
        /// Every property reads None until it is assigned, so a set built this way holds no value
        /// other than None.
        /// </summary>
        public GroupPermissionSet()
        {
            seePermission = PermissionApplied.None;
            controlPermission = PermissionApplied.None;
            protectPermission = PermissionApplied.None;
            printProtectPermission = PermissionApplied.None;
            createAllowedPermission = PermissionApplied.None;
            overridePermission = PermissionApplied.None;
        }

        /// <summary>
        /// The parameter order here is see, control, protect, print-protect, create-allowed,
        /// override. This differs from the property order, where create-allowed comes third.
        /// Positional callers must follow this list, because all six parameters share one type and
        /// a swapped pair still compiles.
        /// </summary>
        public GroupPermissionSet(PermissionApplied seePermission,
            PermissionApplied controlPermission,
            PermissionApplied protectPermission,
            PermissionApplied printProtectPermission,
            PermissionApplied createAllowedPermission,
            PermissionApplied overridePermission)
        {
            this.seePermission = seePermission;
            this.controlPermission = controlPermission;
            this.protectPermission = protectPermission;
            this.printProtectPermission = printProtectPermission;
            this.createAllowedPermission = createAllowedPermission;
            this.overridePermission = overridePermission;
        }
    }
}
