/*
 * Action that carries an IWorkspaceUserGroup and a DocumentOwnershipType through plain accessors
 * with no checks. Until they are set, OwningGroup is null and OwnershipType is the enum's default
 * value.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionGetAvailableOwningUsers : AbstractAction
    {
        /// <summary>
        /// Held by reference; as a serializable field, this group object is also part of the
        /// serialized state of the action.
        /// </summary>
        private IWorkspaceUserGroup owningGroup;
        private DocumentOwnershipType ownershipType;

        public WorkspaceActionGetAvailableOwningUsers(ObjectId id) : base(id){}
       
        public IWorkspaceUserGroup OwningGroup
        {
            get { return owningGroup; }
            set { owningGroup = value; }
        }

        public DocumentOwnershipType OwnershipType
        {
            get { return ownershipType; }
            set { ownershipType = value; }
        }
    }
}
