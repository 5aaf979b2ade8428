using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform for delete the workspace without dirty
    /// </summary>
    [Serializable]
    public class WorkspaceActionDeleteWithoutDirty : AbstractAction
    {
        /// <summary>
        /// The objects to delete; null or empty is not rejected here.
        /// </summary>
        private IBusinessObject[] businessObjects;
        public IBusinessObject[] BusinessObjects
        {
            get { return businessObjects; }
            set { businessObjects = value; }
        }

        /// <summary>
        /// Has no state other than the objects to delete.
        /// </summary>
        public WorkspaceActionDeleteWithoutDirty(ObjectId id) : base(id) { }
    }
}
