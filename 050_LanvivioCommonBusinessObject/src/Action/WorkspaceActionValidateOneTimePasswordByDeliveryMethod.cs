/*
 * Carries a one-time password and a delivery method value as two unchecked strings in a
 * serializable action whose id goes to the base action.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionValidateOneTimePasswordByDeliveryMethod : AbstractAction
    {
        /// <summary>
        /// Initialized new instance of WorkspaceActionValidateOneTimePasswordByDeliveryMethod
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionValidateOneTimePasswordByDeliveryMethod(ObjectId id) : base(id)
        {
        }
        public string OneTimePassword { get; set; }
        public string DeliveryMethodValue { get; set; }
    }
}
