/*
 * Serializable action that carries a target DocumentOwnershipType together with the state used in
 * its ITransactionalAction and IReversibleAction roles: the acting business object, a nullable
 * content-changed flag and a string-keyed property dictionary. Every property is a plain field
 * wrapper with no validation. OnRelease empties and drops the dictionary and returns the flag to
 * null, so any code that still needs those values has to read them before the action is released.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionSetOwnershipType : AbstractAction, ITransactionalAction, IReversibleAction
    {
        private DocumentOwnershipType ownershipType;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        private Dictionary<string, object> propertyList;

        public DocumentActionSetOwnershipType(ObjectId id) : base(id){}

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

        /// <summary>
        /// The flag has three states: null, true or false. OnRelease always leaves it null.
        /// </summary>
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
            if (PropertyList != null)
            {
                // Clear empties the dictionary instance itself, so any other code that holds a
                // reference to the same dictionary also sees it empty, not only this action.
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
