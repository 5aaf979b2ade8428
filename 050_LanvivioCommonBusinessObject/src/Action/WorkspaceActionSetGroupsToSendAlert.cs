using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that stores which groups receive alerts. The selection is typed as generic business
    /// objects.
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetGroupsToSendAlert : AbstractAction
    {
        /// <summary>
        /// The selected groups
        /// </summary>
        private IBusinessObject[] selectedGroups;

        /// <summary>
        /// Gets or sets SelectedGroups
        /// </summary>
        public IBusinessObject[] SelectedGroups
        {
            // Null until assigned; the element type is not checked to be a group.
            get { return selectedGroups; }
            set { selectedGroups = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionSetGroupsToSendAlert class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionSetGroupsToSendAlert(ObjectId id): base(id)
        { }
    }
}
