using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to invoke whether paste can be done on the selectedObjects.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCanPaste : AbstractAction,IUndoIgnoreAction
    {
        #region Variables
        /// <summary>
        /// Mirrors the fields of WorkspaceActionCopyPaste so the same inputs can be checked before
        /// pasting.
        /// </summary>
        private ObjectId[] selectedObjects;
        private ObjectId destinationObject;
        /// <summary>
        /// Defaults to the enum's zero value when not set.
        /// </summary>
        private ContentLocation contentLocation;
        #endregion

        #region Properties
        /// <summary>
        /// Selected objects to be pasted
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
        #endregion
        #region Constructor
        /// <summary>
        /// Query only, kept out of undo history.
        /// </summary>
        public WorkspaceActionCanPaste(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
