/*
 * Carries one integer limit in a serializable action whose id goes to the base action.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for setting connection limit.
    /// </summary>
    [Serializable]
    public class UserActionSetConnectionLimit : AbstractAction
    {  
        public UserActionSetConnectionLimit(ObjectId id) : base(id)
        {
        }
        /// <summary>
        /// Defaults to 0 until set, and the setter accepts any int, negatives included, without
        /// checking.
        /// </summary>
        private int limit;
        public int Limit
        {
            get { return limit; }
            set { limit = value; }
        }
    }
}
