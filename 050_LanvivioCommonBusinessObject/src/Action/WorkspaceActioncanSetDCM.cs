using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to query if PublicPrivate operation can be done on all selected objects
    /// </summary>
    [Serializable]
    public class WorkspaceActioncanSetDCM : AbstractAction, IUndoIgnoreAction
    {
        #region Variables
        //list of object as part of selected items from Select visible operation
        private IBusinessObject[] items;
        #endregion Member variables

        #region Properties
        /// <summary>
        /// Selected items to be checked
        /// </summary>
        public IBusinessObject[] Items
        {
            // Null or empty when nothing is selected; the handler has to cope with that.
            get
            {
                return items;
            }

            set
            {
                items = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Query only; WorkspaceActionSetDCM does the change.
        /// </summary>
        public WorkspaceActioncanSetDCM(ObjectId id)
            : base(id)
        { }
        #endregion

    }
}
