/*
 * Serializable action carrying one Boolean, exposed as IsRequired.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionUpdateCustomFieldRequired : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Defaults to false, so an action whose IsRequired was never assigned looks the same as
        /// one explicitly set to false.
        /// </summary>
        private Boolean isRequired = false;
        #endregion

        #region Constructors
        public CustomFieldActionUpdateCustomFieldRequired(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Boolean IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        #endregion
    }
}
