/*
 * Serializable action with one string payload, WorkspaceID, plus the ObjectId its constructor
 * forwards to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateWorkspaceIDIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateWorkspaceIDIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateWorkspaceIDIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Kept as a string and stored as given: null until set, with no format check on
        /// assignment.
        /// </summary>
        private string workspaceID;
        public string WorkspaceID
        {
            get { return workspaceID; }
            set { workspaceID = value; }
        }
    }
}
