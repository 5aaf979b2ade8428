using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that reverts staged permissions on content. The content items are its only input.
    /// </summary>
    [Serializable]
    public class WorkspaceActionRevertStagedPermissions : AbstractAction
    {
        /// <summary>
        /// The content objects
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// Gets or sets contentobjects
        /// </summary>
        public IBusinessObject[] ContentObjects
        {
            // Null until assigned, and the array is held by reference.
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionRevertStagedPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionRevertStagedPermissions(ObjectId id) : base(id)
        { }
    }
}
