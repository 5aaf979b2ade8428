/*
 * Serializable action carrying one parent option value string.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionGetChildrens : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Null until ParentOptionValue is set. The property stores any string, empty included,
        /// with no trimming or validation.
        /// </summary>
        private String parentOptionValue = null;
        #endregion

        #region Constructors
        public CustomFieldActionGetChildrens(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public String ParentOptionValue
        {
            get { return parentOptionValue; }
            set { parentOptionValue = value; }
        }
        #endregion
    }
}
