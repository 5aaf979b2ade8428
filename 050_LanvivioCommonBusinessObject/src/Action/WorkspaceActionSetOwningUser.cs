/*
 * Bulk action that makes one IWorkspaceUser the owner of each business object in its array. For
 * its transactional and reversible roles it also holds the acting object, a tri-state
 * content-changed flag and a two-level dictionary of per-object property bags. All accessors store
 * values without checks. OnRelease clears and drops the outer dictionary and returns the flag to
 * null, so that state has to be read before release.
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
    public class WorkspaceActionSetOwningUser : AbstractAction, ITransactionalAction, IReversibleAction
    {
        private IBusinessObject[] businessObjects;
        private IWorkspaceUser owningUser;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        /// <summary>
        /// The outer key is the business object, matched through its Equals and GetHashCode; the
        /// value is that object's string-keyed property bag.
        /// </summary>
        private Dictionary<IBusinessObject, Dictionary<string, object>> boPropertyList;

        public WorkspaceActionSetOwningUser(ObjectId id) : base(id){}
        
        public IBusinessObject[] BusinessObjects
        {
            get { return businessObjects; }
            set { businessObjects = value; }
        }

        public IWorkspaceUser OwningUser
        {
            get { return owningUser; }
            set { owningUser = value; }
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
            // Because of the null check, releasing the action again does nothing more.
            if (BOPropertyList != null)
            {
                // Clear empties only the outer dictionary; inner dictionaries that other code
                // still holds keep their entries.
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
