/*
 * A serializable action carrying an array of AVTrancheGroup objects from the AmendmentVoting
 * namespace as its input.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSynchronizeTrancheGroups : AbstractAction
    {
        /// <summary>
        /// Kept by reference and null until set, so its elements stay shared with the caller.
        /// </summary>
        private AmendmentVoting.AVTrancheGroup[] trancheGroupArray;

        public WorkspaceActionSynchronizeTrancheGroups(ObjectId id)
            : base(id)
        { }

        public AmendmentVoting.AVTrancheGroup[] TrancheGroupArray
        {
            get { return trancheGroupArray; }
            set { trancheGroupArray = value; }
        }
    }
}
