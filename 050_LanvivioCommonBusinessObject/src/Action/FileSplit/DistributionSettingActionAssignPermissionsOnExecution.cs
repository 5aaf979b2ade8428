/*
 * Serializable action carrying an IsSet flag and an AssignPermissionsOnExecution value, two
 * booleans that start false and change only through their own setters; the ObjectId goes to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionSettingActionAssignPermissionsOnExecution : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionSettingActionAssignPermissionsOnExecution.
        /// </summary>
        /// <param name="id"></param>
        public DistributionSettingActionAssignPermissionsOnExecution(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private bool isSet;
        /// <summary>
        /// Not updated when AssignPermissionsOnExecution is set, so on a new instance it stays
        /// false until a caller assigns it.
        /// </summary>
        public bool IsSet
        {
            get
            {
                return this.isSet;
            }
            set
            {
                this.isSet = value;
            }
        }

        public bool AssignPermissionsOnExecution
        {
            get
            {
                return this.assignPermissionsOnExecution;
            }
            set
            {
                this.assignPermissionsOnExecution = value;
            }
        }
        /// <summary>
        /// Backing field for AssignPermissionsOnExecution, below its property.
        /// </summary>
        private bool assignPermissionsOnExecution;

    }
}
