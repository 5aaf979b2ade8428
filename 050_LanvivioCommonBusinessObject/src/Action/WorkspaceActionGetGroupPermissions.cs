using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for the group permissions on the given content. The content items are its only
    /// input.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetGroupPermissions : AbstractAction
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
        /// Initializes a new instance of the WorkspaceActionGetGroupPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetGroupPermissions(ObjectId id) : base(id)
        { }
    }

}
