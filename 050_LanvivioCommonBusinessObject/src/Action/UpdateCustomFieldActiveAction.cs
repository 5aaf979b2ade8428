/*
 * Serializable action carrying one Boolean, exposed as IsActive.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldActiveAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Defaults to false, so an action whose IsActive was never set carries false rather than
        /// an "unchanged" state.
        /// </summary>
        Boolean isActive = false;
        #endregion

        #region Constructors
        public UpdateCustomFieldActiveAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Boolean IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        #endregion      
    }
}
