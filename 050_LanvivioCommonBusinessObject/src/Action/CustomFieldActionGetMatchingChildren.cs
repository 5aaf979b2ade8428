/*
 * Serializable action carrying one string, exposed as CFVal.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionGetMatchingChildren : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Starts as null. The CFVal property reads and writes it directly, with no checks.
        /// </summary>
        private String cfVal = null;
        #endregion

        #region Constructors
        public CustomFieldActionGetMatchingChildren(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public String CFVal
        {
            get { return cfVal; }
            set { cfVal = value; }
        }
        #endregion
    }
}
