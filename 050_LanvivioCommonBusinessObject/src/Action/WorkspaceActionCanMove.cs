using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to invoke check to see whether cut and paste operation can be done.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCanMove : AbstractAction, IUndoIgnoreAction
    {
        #region Variables
        //Selected objects
        private IBusinessObject[] selectedObjects;
        //Destination object
        private IBusinessObject destinationObject;
        //Content locations for moving (copy of public tab or private)
        private ContentLocation contentLocation;
        #endregion

        #region Properties
        /// <summary>
        /// Selected objects to be moved
        /// </summary>
        public IBusinessObject[] SelectedObjects
        {
            // Holds object references, while the copy and paste actions carry ObjectIds.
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
        /// Destination target parent BO
        /// </summary>
        public IBusinessObject DestinationObject
        {
            // Null unless set; not validated here.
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

            // Defaults to the enum's zero value when not set.
            set
            {
                contentLocation = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Query only; WorkspaceActionMove does the actual move.
        /// </summary>
        public WorkspaceActionCanMove(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
