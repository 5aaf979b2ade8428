/*
 * Carries one optional date and time with the object id handed to the base action.
 * EffectiveDateTime starts null, meaning no date, and the property stores any value, null
 * included, without checks.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    public class FolderActionEffectiveDate: AbstractAction
    {
        #region Variables
        /// <summary>
        /// Gets or sets the Effective date.
        /// </summary>
        private Nullable<System.DateTime> effectiveDateTime;
        #endregion

        #region Properties
        public Nullable<System.DateTime> EffectiveDateTime
        {
            get
            {
                return effectiveDateTime;
            }

            set
            {
                effectiveDateTime = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Leaves EffectiveDateTime null.
        /// </summary>
        public FolderActionEffectiveDate(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
