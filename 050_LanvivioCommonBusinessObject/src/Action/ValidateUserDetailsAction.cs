using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request to validate user details. It carries only the action id.
    /// </summary>
    [Serializable]
    public class ValidateUserDetailsAction : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the ValidateUserDetailsAction class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public ValidateUserDetailsAction(ObjectId id) : base(id)
        {

        }
    }
}
