using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to change the order of sync job 
    /// on the proxy object
    /// </summary>
    [Serializable]
    public class SyncJobActionChangeSyncJobOrder : AbstractAction
    {
        #region Variables
        // New position of the SyncJobRecord in Collection
        private int newPosition;
        #endregion

        #region Constructor
        /// <summary>
        /// NewPosition starts at 0 until set; the class does not check it against the collection
        /// size.
        /// </summary>
        public SyncJobActionChangeSyncJobOrder(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// Gets and sets new positon of sync job ID
        /// </summary>
        public int NewPosition
        {
            get
            {
                return newPosition;
            }

            set
            {
                newPosition = value;
            }
        }
        #endregion
    }
}
