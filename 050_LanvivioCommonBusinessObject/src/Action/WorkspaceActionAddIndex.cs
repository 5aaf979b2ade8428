/*
 * Describes an add-index request on a set of selected folders and keeps per-object index data in
 * ContentBOList as ContentData records. It implements IUndoableAction and IReversibleAction,
 * exposing the acting object and a three-state content-changed flag. OnRelease drops the stored
 * index records and resets the flag, leaving SelectedFolders and ActingObject in place.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to add index information for specified folder levels and all sublevels.
    /// </summary>
    [Serializable]
    public class WorkspaceActionAddIndex : AbstractAction, IUndoableAction, IReversibleAction
    {
        #region Save Index Information
        /// <summary>
        /// Structure of Content Data.
        /// </summary>
        public struct ContentData
        {
            /// <summary>
            /// ContentData is a struct, so list entries are copies: to change one, read it out,
            /// modify the copy and write it back by index.
            /// </summary>
            public IBusinessObject BusinessObject;
            public string Index;
            public bool IsIndexed;
            /// <summary>
            /// Typed as ValueType, so it holds any boxed struct or enum value, or null; callers
            /// must cast it back to the concrete type.
            /// </summary>
            public ValueType AggregateStatus;
        }
        #endregion //Save Index Information

        #region Variables

        //selected folders
        private IBusinessObject[] selectedFolders;
        private IBusinessObject actingObject;
        /// <summary>
        /// Null means the flag was never set; otherwise it holds true or false.
        /// </summary>
        private bool? workspaceContentChanged = null;

        #region Save Index Information

        //Used to store the index information for the objects
        private List<ContentData> contentBOList;

        #endregion //Save Index Information

        #endregion

        #region Constructor
        public WorkspaceActionAddIndex(ObjectId id)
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
        /// Gets or Sets BO Lists.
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

        public void OnRelease()
        {
            #region Release Memory
            if (ContentBOList != null)
            {
                // Clear empties the list object itself, so anyone else still holding the same list
                // reference sees it emptied too.
                ContentBOList.Clear();
                ContentBOList = null;
            }
            // Whatever the flag held, it is null once this block runs.
            if (WorkspaceContentChanged != null)
            {
                WorkspaceContentChanged = null;
            }

            #endregion //Release Memory
        }

        #endregion
    }
}
