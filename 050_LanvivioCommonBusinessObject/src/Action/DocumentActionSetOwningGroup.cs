/*
 * Serializable action that records the IWorkspaceUserGroup that should become a document's owner.
 * It also holds the state used in its transactional and reversible roles: the acting object, a
 * tri-state content-changed flag and a property dictionary keyed by string. The accessors store
 * and return values without any checks. OnRelease tears down the dictionary and the flag, so both
 * must be read before release if they are still needed.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionSetOwningGroup : AbstractAction, ITransactionalAction, IReversibleAction
    {
        private IWorkspaceUserGroup owningGroup;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        private Dictionary<string, object> propertyList;

        public DocumentActionSetOwningGroup(ObjectId id) : base(id){}

        public IWorkspaceUserGroup OwningGroup
        {
            get { return owningGroup; }
            set { owningGroup = value; }
        }
        
        public IBusinessObject ActingObject
        {
            get { return actingObject; }
            set { actingObject = value; }
        }

        public bool? WorkspaceContentChanged
        {
            get { return workspaceContentChanged; }
            set { workspaceContentChanged = value; }
        }
        
        public Dictionary<string, object> PropertyList
        {
            get { return propertyList; }
            set { propertyList = value; }
        }
        
        /// <summary>
        /// This method is called when the action is released 
        /// when the object IDisposable.Dispose method is called.
        /// </summary>
        public void OnRelease()
        {
            // A second call to OnRelease does nothing, because the dictionary is already null and
            // the flag no longer has a value.
            if (PropertyList != null)
            {
                // Clearing before dropping the reference empties the shared instance for every
                // holder, not just for this action.
                PropertyList.Clear();
                PropertyList = null;
            }
                            
            if (WorkspaceContentChanged.HasValue)
            { 
                        WorkspaceContentChanged = null;
            }            
        }
    }
}
