/*
 * Describes a paste of copied objects into a destination parent: the selected ids, the ids
 * recorded when the copy was made, the destination id and the target ContentLocation. For undo
 * support it also holds the acting object, a three-state content-changed flag and a list of
 * existing content objects. OnRelease empties and drops ExistingContent and resets the flag. It
 * keeps the selection, source ids, destination and acting object.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to copy information of selectedObjectIds list to destination parent Object.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCopyPaste : AbstractAction, IUndoableAction, IReversibleAction
    {
        #region Variables

        //selected object ids
        private ObjectId[] selectedObjects;
        //selected object Ids in the option of control C is performed.
        private List<ObjectId> copiedSourceIds;
        //destination object
        private ObjectId destinationObject;
        //content location
        private ContentLocation contentLocation;
        /// <summary>
        /// Only written through ActingObject; nothing else in this class assigns it.
        /// </summary>
        private IBusinessObject actingObject;
        /// <summary>
        /// Three states: null when unset, otherwise true or false; OnRelease returns it to null.
        /// </summary>
        private bool? workspaceContentChanged = null;
        /// <summary>
        /// Null until a caller assigns a list; the property hands out and stores the same
        /// reference, with no copy.
        /// </summary>
        private List<IBusinessObject> existingContent;

        #endregion

        #region Constructor
        /// <summary>
        /// Only forwards the id; every other field stays null or default until set through its
        /// property.
        /// </summary>
        public WorkspaceActionCopyPaste(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// selectedObjectIds
        /// </summary>
        public ObjectId[] SelectedObjects
        {
            get
            {
                return selectedObjects;
            }

            set
            {
                selectedObjects = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of copied source ids.
        /// </summary>
        public List<ObjectId> CopiedSourceIds
        {
            get
            {
                return copiedSourceIds;
            }

            set
            {
                copiedSourceIds = value;
            }
        }

        /// <summary>
        /// Destination parent BO
        /// </summary>
        public ObjectId DestinationObject
        {
            get
            {
                return destinationObject;
            }

            set
            {
                destinationObject = value;
            }
        }

        /// <summary>
        /// Content location to be selected for copying
        /// </summary>
        public ContentLocation ContentLocation
        {
            get
            {
                return contentLocation;
            }

            set
            {
                contentLocation = value;
            }
        }
        public IBusinessObject ActingObject
        {
            get
            {
                return actingObject;
            }

            set
            {
                actingObject = value;
            }
        }
        public bool? WorkspaceContentChanged
        {
            get
            {
                return workspaceContentChanged;
            }

            set
            {
                workspaceContentChanged = value;
            }
        }
        public List<IBusinessObject> ExistingContent
        {
            get
            {
                return existingContent;
            }

            set
            {
                existingContent = value;
            }
        }
        #endregion

        #region IReleasableMemory Members

        /// <summary>
        /// A second call finds ExistingContent already null and the flag already null, so it
        /// changes nothing further.
        /// </summary>
        public void OnRelease()
        {
            #region Release Memory
            if (ExistingContent != null)
            {
                // Clear runs before the reference is dropped, so a list shared with another holder
                // is emptied there as well.
                ExistingContent.Clear();
                ExistingContent = null;
            }
            if (WorkspaceContentChanged != null)
            {
                WorkspaceContentChanged = null;
            }
            #endregion //Release Memory

        }

        #endregion
    }
}
