/*
 * Bulk counterpart of the single-document ownership-type action: it carries an array of target
 * business objects and one DocumentOwnershipType for all of them. Its transactional and reversible
 * state is the acting object, a tri-state content-changed flag and a two-level dictionary that
 * maps each business object to its own string-keyed property dictionary. OnRelease clears and
 * nulls that outer dictionary and resets the flag, so both must be read before the action is
 * released.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class a serializable and transactional action.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionSetOwnershipType : AbstractAction, ITransactionalAction, IReversibleAction
    {
        private IBusinessObject[] businessObjects;
        private DocumentOwnershipType ownershipType;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        /// <summary>
        /// Keys are found with the default equality comparer for IBusinessObject, which uses the
        /// objects' Equals and GetHashCode; if those are not overridden, two distinct objects that
        /// describe the same item count as separate keys.
        /// </summary>
        private Dictionary<IBusinessObject, Dictionary<string, object>> boPropertyList;

        public WorkspaceActionSetOwnershipType(ObjectId id) : base(id){}
        
        public IBusinessObject[] BusinessObjects
        {
            get { return businessObjects; }
            set { businessObjects = value; }
        }

        public DocumentOwnershipType OwnershipType
        {
            get { return ownershipType; }
            set { ownershipType = value; }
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
        
        public Dictionary<IBusinessObject, Dictionary<string, object>> BOPropertyList
        {
            get { return boPropertyList; }
            set { boPropertyList = value; }
        }

        /// <summary>
        /// This method is called when the action is released 
        /// when the object IDisposable.Dispose method is called.
        /// </summary>
        public void OnRelease()
        {
            if (BOPropertyList != null)
            {
                // Clear removes only the outer entries; the inner per-object dictionaries are not
                // emptied, so any other code that holds one of them keeps its contents.
                BOPropertyList.Clear();
                BOPropertyList = null;
            }

            if (WorkspaceContentChanged.HasValue)
            { 
                WorkspaceContentChanged = null;
            }            
        }
    }
}
