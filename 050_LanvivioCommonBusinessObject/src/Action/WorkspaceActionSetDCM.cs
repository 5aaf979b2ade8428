using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This Action instruct to make selected objects of 
    /// visible list public or private to Inbox users.
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetDCM : AbstractAction, ITransactionalAction, IReversibleAction, IUndoableAction
    {
        #region Variables
        /// <summary>
        /// selected public objects 
        /// </summary>
        private IBusinessObject[] objPub;
        /// <summary>
        /// Effective date
        /// </summary>
        private Nullable<System.DateTime> effectiveDate;
        /// <summary>
        /// Flag to set it dual content for publish
        /// </summary>
        private bool privateContent;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged = null;
        /// <summary>
        /// Property values for each object, keyed by name and stored for undo; values are untyped.
        /// </summary>
        private Dictionary<IBusinessObject, Dictionary<string, object>> boPropertyList = null;
        #endregion

        #region Properties

        /// <summary>
        /// Dual content for publish, false by default
        /// </summary>
        public bool PrivateContent
        {
            // False by default, meaning the content is public.
            get
            {
                return privateContent;
            }

            set
            {
                privateContent = value;
            }
        }

        /// <summary>
        /// Effective date
        /// </summary>
        public Nullable<System.DateTime> EffectiveDate
        {
            // Null means no effective date is applied.
            get
            {
                return effectiveDate;
            }

            set
            {
                effectiveDate = value;
            }
        }

        /// <summary>
        /// All objects which are visible.
        /// </summary>
        public IBusinessObject[] ObjPub
        {
            // Null or empty is passed through unchecked.
            get
            {
                return objPub;
            }

            set
            {
                objPub = value;
            }
        }
        #endregion

        /// <summary>
        /// Action constructor.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionSetDCM(ObjectId id)
            : base(id)
        { }

        #region IUndoableAction implementation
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

        public Dictionary<IBusinessObject, Dictionary<string, object>> BOPropertyList
        {
            get
            {
                return boPropertyList;
            }

            set
            {
                boPropertyList = value;
            }
        }
        #endregion

        #region IReleasableMemory Members

        /// <summary>
        /// Release the memory the action holds.
        /// </summary>
        public void OnRelease()
        {
            #region Release Memory
            // Clears the dictionary, which also empties any shared reference; ObjPub and
            // EffectiveDate are kept.
            if (BOPropertyList != null)
            {
                BOPropertyList.Clear();
                BOPropertyList = null;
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
