/*
 * Serializable action that pairs an object id with one DateTime, exposed as RetrievalDate.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionRetrieveWSByDate : AbstractAction
    {
        /// <summary>
        /// Value type that holds DateTime.MinValue until set, so an unassigned date can only be
        /// recognised by that value.
        /// </summary>
        private DateTime retrievalDate;

        public WorkspaceActionRetrieveWSByDate(ObjectId id)
            : base(id)
        {
        }

        public DateTime RetrievalDate
        {
            get { return retrievalDate; }
            set { retrievalDate = value; }
        }
    }
}
