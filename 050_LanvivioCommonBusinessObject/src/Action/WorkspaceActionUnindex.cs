using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action for unindex selected set of objects.Operation is performed on folder and its child object(sub levels too) as well.
    /// </summary>
    [Serializable]
    public class WorkspaceActionUnindex : AbstractAction, IUndoableAction, IReversibleAction
    {
        #region Save Index Information
        /// <summary>
        /// Structure for content data.
        /// </summary>
        public struct ContentData
        {
            /// <summary>
            /// Same layout as WorkspaceActionAddIndex.ContentData but a separate type; values
            /// cannot be assigned between the two without converting.
            /// </summary>
            public IBusinessObject BusinessObject;
            public string Index;
            public bool IsIndexed;
            /// <summary>
            /// Boxed ValueType, so the reader has to cast it to the type that was stored.
            /// </summary>
            public ValueType AggregateStatus;
        }
        #endregion

        #region Variables
        //Root Level objects, index and unindex operation is performed on this folder and all its sub levels.
        private IBusinessObject[] selectedFolders;

        private IBusinessObject actingObject;
        /// <summary>
        /// Null means not recorded yet and is set back to null on release.
        /// </summary>
        private bool? workspaceContentChanged = null;

        #region Save Index Information

        //Used to store the index information for the objects
        private List<ContentData> contentBOList;

        #endregion //Save Index Information

        #endregion

        #region Constructor
        /// <summary>
        /// Starts with every field null.
        /// </summary>
        public WorkspaceActionUnindex(ObjectId id)
            : base(id)
        { }
        #endregion
        #region Properties

        public IBusinessObject[] SelectedFolders
        {
            get
            {
                return selectedFolders;
            }

            set
            {
                selectedFolders = value;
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

        #region Save Index Information

        /// <summary>
        /// BoList which is used for Save Index.
        /// </summary>
        public List<ContentData> ContentBOList
        {
            get
            {
                return contentBOList;
            }
            set
            {
                contentBOList = value;
            }
        }

        #endregion //Save Index Information

        #endregion
        #region IReleasableMemory Members

        /// <summary>
        /// Clears ContentBOList in place and drops it; SelectedFolders and ActingObject are kept.
        /// </summary>
        public void OnRelease()
        {
            #region Release Memory
            if (ContentBOList != null)
            {
                ContentBOList.Clear();
                ContentBOList = null;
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
