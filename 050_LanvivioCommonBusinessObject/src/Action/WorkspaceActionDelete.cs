/*
 * A serializable delete action that also implements the undoable and reversible action interfaces.
 * It carries the items to delete, an acting object, a nullable workspace-changed flag and a list
 * of ContentData records. OnRelease drops the list and resets the flag.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionDelete : AbstractAction, IUndoableAction, IReversibleAction
    {
        private IBusinessObject[] items;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        /// <summary>
        /// A value type, so the list holds copies; changing a field of an entry needs the whole
        /// entry written back.
        /// </summary>
        public struct ContentData
        {
            public IBusinessObject BusinessObject;
            public string Name;
            /// <summary>
            /// Typed as ValueType, so any value type can be stored here in boxed form, and reading
            /// it back needs a cast.
            /// </summary>
            public ValueType AggregateStatus;
        }

        private List<ContentData> contentBOList;

        public IBusinessObject[] Items
        {
            get { return items; }

            set { items = value; }
        }

        public WorkspaceActionDelete(ObjectId id)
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

        public List<ContentData> ContentBOList
        {
            get { return contentBOList; }
            set { contentBOList = value; }
        }

        public void OnRelease()
        {
            if (ContentBOList != null)
            {
                // Clear empties the list object itself, so any other holder of the same reference
                // also sees it empty.
                ContentBOList.Clear();
                ContentBOList = null;
            }
            if (WorkspaceContentChanged.HasValue)
            {
                WorkspaceContentChanged = null;
            }
        }
    }
}
