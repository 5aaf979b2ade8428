/*
 * A serializable rename action that also implements the transactional, reversible and undoable
 * action interfaces. Besides the new name it holds state for whoever runs it: an acting object, a
 * nullable workspace-changed flag and a dictionary of properties. OnRelease drops the dictionary
 * and the flag afterwards.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class FolderActionRename : AbstractAction, ITransactionalAction, IReversibleAction, IUndoableAction
    {
        private string newName;

        private IBusinessObject actingObject;
        /// <summary>
        /// Nullable, so it has three states; it starts null and OnRelease puts it back to null.
        /// </summary>
        private bool? workspaceContentChanged;
        private Dictionary<string, object> propertyList;

        public string NewName
        {
            get { return newName; }

            set { newName = value; }
        }

        public FolderActionRename(ObjectId id)
            : base(id)
        { }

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
        /// Safe to call more than once: the null and HasValue checks make a second call do nothing.
        /// </summary>
        public void OnRelease()
        {
            if (PropertyList != null)
            {
                // Clear empties the dictionary object itself, so any other holder of the same
                // reference also sees it empty.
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
