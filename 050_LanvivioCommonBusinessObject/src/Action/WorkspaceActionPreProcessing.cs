/*
 * Holds a LocalInfo value together with undo-related state: the acting object, a three-state
 * content-changed flag and a list of workspace objects. It implements IUndoableAction and
 * IReversibleAction. OnRelease empties and drops the object list and resets the flag, while
 * LocalInfo and ActingObject stay set.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action for triggering doc conversion on the server asynchronously.
    /// </summary>
    [Serializable]
    public class WorkspaceActionPreProcessing : AbstractAction,IUndoableAction, IReversibleAction
    {
        #region Variable Members
        private LocalInfo localInfo;
        #endregion Variable Members
        #region Constructor
        public WorkspaceActionPreProcessing(ObjectId id)
            : base(id)
        { 
        }
        #endregion Constructor

        #region Properties
        public LocalInfo LocalInfo
        {
            get { return localInfo; }
            set { localInfo = value; }
        }
        #endregion Properties

        #region IUndoableAction implementation
        private IBusinessObject actingObject;
        /// <summary>
        /// Null means unset; any value here is reset to null by OnRelease.
        /// </summary>
        private bool? workspaceContentChanged = null;
        /// <summary>
        /// The property exposes this exact list, so items a caller adds or removes afterwards
        /// change what the action holds.
        /// </summary>
        private List<IBusinessObject> workspaceObjectsList;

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

        public List<IBusinessObject> WorkspaceObjectsList
        {
            get
            {
                return workspaceObjectsList;
            }

            set
            {
                workspaceObjectsList = value;
            }
        }
        #endregion

        #region IReleasableMemory Members

        public void OnRelease()
        {
            #region Release Memory
            if (workspaceObjectsList != null)
            {
                // Clearing first also empties the list for any other holder of the same reference.
                workspaceObjectsList.Clear();
            }
            // Sits outside the null check, so the field ends up null on every call.
            workspaceObjectsList = null;
            if (WorkspaceContentChanged != null)
            {
                WorkspaceContentChanged = null;
            }
            #endregion //Release Memory
        }
        #endregion
    }
}
