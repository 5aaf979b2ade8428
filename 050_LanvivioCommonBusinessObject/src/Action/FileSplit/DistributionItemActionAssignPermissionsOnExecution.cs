/*
 * Serializable action with an IsSet flag and an AssignPermissionsOnExecution value, both booleans
 * starting false and set through separate properties; the constructor only passes the ObjectId to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionAssignPermissionsOnExecution : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionAssignPermissionsOnExecution.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionAssignPermissionsOnExecution(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private bool isSet;
        /// <summary>
        /// Independent of AssignPermissionsOnExecution: assigning that property leaves this at its
        /// previous value, false on a new instance.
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
        /// Backing field for AssignPermissionsOnExecution, placed after its property.
        /// </summary>
        private bool assignPermissionsOnExecution;

    }
}
