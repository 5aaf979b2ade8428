using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the groups that have no permission on the given content. The content items are
    /// its only input.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetNonPermissionedGroups : AbstractAction
    {
        /// <summary>
        /// The content objects
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// Gets or sets content objects
        /// </summary>
        public IBusinessObject[] ContentObjects
        {
            // Null until assigned, and the array is held by reference.
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetNonPermissionedGroups class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetNonPermissionedGroups(ObjectId id) : base(id)
        { }
    }

}
