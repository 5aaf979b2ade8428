using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether the permissions on the given content conflict. The content items are
    /// its only input.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIsConflictingPermission : AbstractAction
    {
        /// <summary>
        /// The content objects
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// Gets or sets content obects
        /// </summary>
        public IBusinessObject[] ContentObjects
        {
            // Null until assigned, and the array is held by reference.
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionIsConflictingPermission class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionIsConflictingPermission(ObjectId id) : base(id)
        {}
    }
}
