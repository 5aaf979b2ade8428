using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action for Moving
    /// </summary>
    [Serializable]
    public class WorkspaceActionMove : AbstractAction, IUndoableAction, IReversibleAction
    {
        #region Variables
        //Selected objects that need to be moved
        private IBusinessObject[] selectedObjects;
        //Destination BO for moving
        private IBusinessObject destinationObject;
        //content location to which the objects need to be moved (copy or public tab or private)
        private ContentLocation contentLocation;
        /// <summary>
        /// Undo state follows; only the dictionaries, the parents and the flag are cleared on
        /// release.
        /// </summary>
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged = null;
        //Maintains Source collection for undo / redo
        private Dictionary<IBusinessObject, object> sourceContentList;
        //Maintains Target collection for undo / redo
        private Dictionary<IBusinessObject, object> targetContentList;
        /// <summary>
        /// These parents are kept separately from DestinationObject so that undo can move the items
        /// back to where they came from.
        /// </summary>
        private IBusinessObject originalSourceParent;
        private IBusinessObject originalDestinationParent;
        #endregion

        #region Properties
        /// <summary>
        /// Selected Objects
        /// </summary>
        public IBusinessObject[] SelectedObjects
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
        /// Destination parent BO
        /// </summary>
        public IBusinessObject DestinationObject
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
        /// Content location to be selected for moving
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
        #endregion
        #region Constructor
        /// <summary>
        /// Starts with every field null, including the undo dictionaries.
        /// </summary>
        public WorkspaceActionMove(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Properties

        #region IUndoableAction implementation
        /// <summary>
        /// Gets or sets the ActingObject.
        /// </summary>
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
        /// <summary>
        /// Gets or sets bool flag whether some operation had changed workspace content state to unsaved.
        /// </summary>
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
        /// <summary>
        /// Gets or sets the SourceContentList.
        /// </summary>
        public Dictionary<IBusinessObject, object> SourceContentList
        {
            get
            {
                return sourceContentList;
            }

            set
            {
                sourceContentList = value;
            }
        }
        /// <summary>
        /// Gets or sets the TargetContentList.
        /// </summary>
        public Dictionary<IBusinessObject, object> TargetContentList
        {
            get
            {
                return targetContentList;
            }

            set
            {
                targetContentList = value;
            }
        }
        #endregion
        /// <summary>
        /// Gets or sets the OriginalSourceParent.
        /// </summary>
        public IBusinessObject OriginalSourceParent
        {
            get { return originalSourceParent; }
            set { originalSourceParent = value; }
        }
        /// <summary>
        /// Gets or sets the OriginalDestinationParent.
        /// </summary>
        public IBusinessObject OriginalDestinationParent
        {
            get { return originalDestinationParent; }
            set { originalDestinationParent = value; }
        }
        #endregion

        #region IReleasableMemory Members

        /// <summary>
        /// Release the memory the action holds.
        /// </summary>
        public void OnRelease()
        {
            #region Release Memory
            // Clears the dictionaries in place, which also empties any shared references, then
            // drops them. The two parent references are dropped as well.
            if (SourceContentList != null)
            {
                SourceContentList.Clear();
                SourceContentList = null;
            }
            if (TargetContentList != null)
            {
                TargetContentList.Clear();
                TargetContentList = null;
            }
            this.originalDestinationParent = null;
            this.originalSourceParent = null;
            if (WorkspaceContentChanged != null)
            {
                WorkspaceContentChanged = null;
            }
            #endregion //Release Memory
        }

        #endregion
    }
}
