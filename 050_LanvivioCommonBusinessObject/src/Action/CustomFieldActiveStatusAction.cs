/*
 * Serializable action carrying one Boolean, exposed as ActiveStatus.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActiveStatusAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Starts false. An unassigned ActiveStatus cannot be told apart from an explicit false.
        /// </summary>
        private Boolean activeStatus = false;
        #endregion

        #region Constructors
        public CustomFieldActiveStatusAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Boolean ActiveStatus
        {
            get { return activeStatus; }
            set { activeStatus = value; }
        }
        #endregion      
    }
}
