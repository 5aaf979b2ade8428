/*
 * Serializable action carrying one Boolean, exposed as IsUserSelected.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldUserSelectedAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Starts false. An unassigned IsUserSelected reads the same as an explicit false.
        /// </summary>
        private Boolean isUserSelected = false;
        #endregion

        #region Constructors
        public UpdateCustomFieldUserSelectedAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Boolean IsUserSelected
        {
            get { return isUserSelected; }
            set { isUserSelected = value; }
        }
        #endregion

    }
}
