using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that deletes workspace users. An alert note can go with the deletion.
    /// </summary>
    [Serializable]
    public class WorkspaceActionDeleteWorkspaceUser : AbstractAction
    {
        /// <summary>
        /// The users to be deleted
        /// </summary>
        private IBusinessObject[] items;

        /// <summary>
        /// The alert note
        /// </summary>
        private string alertNote;

        /// <summary>
        /// Gets or sets the users to be deleted
        /// </summary>
        public IBusinessObject[] Items
        {
            // Null until assigned, and the array is held by reference.
            get { return items; }
            set { items = value; }
        }
        /// <summary>
        /// Gets or sets the alert note; it is null unless a caller supplies one.
        /// </summary>
        public string AlertNote
        {
            get { return alertNote; }
            set { alertNote = value; }
        }
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionDeleteWorkspaceUser class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionDeleteWorkspaceUser(ObjectId id) : base(id)
        { }
    }
}
