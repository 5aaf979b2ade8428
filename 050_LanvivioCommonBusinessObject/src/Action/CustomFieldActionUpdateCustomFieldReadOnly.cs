/*
 * Serializable action carrying one Boolean, exposed as IsReadOnly.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionUpdateCustomFieldReadOnly : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Defaults to false, so an action sent without setting IsReadOnly carries false and cannot
        /// express "unchanged".
        /// </summary>
        private Boolean isReadOnly = false;
        #endregion

        #region Constructors
        public CustomFieldActionUpdateCustomFieldReadOnly(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Boolean IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }
        #endregion

    }
}
