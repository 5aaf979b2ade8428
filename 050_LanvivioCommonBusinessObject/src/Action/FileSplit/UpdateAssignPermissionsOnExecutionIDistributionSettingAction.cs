/*
 * Serializable action whose only payload is the boolean AssignPermissionsOnExecution, with no
 * separate IsSet flag, beside the ObjectId the constructor forwards to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateAssignPermissionsOnExecutionIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateAssignPermissionsOnExecutionIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateAssignPermissionsOnExecutionIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts false; unset and explicitly false cannot be told apart from this object alone.
        /// </summary>
        private bool assignPermissionsOnExecution;
        public bool AssignPermissionsOnExecution
        {
            get { return assignPermissionsOnExecution; }
            set { assignPermissionsOnExecution = value; }
        }
    }
}
