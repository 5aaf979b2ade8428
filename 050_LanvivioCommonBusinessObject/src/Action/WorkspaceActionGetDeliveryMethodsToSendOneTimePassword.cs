using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for WorkspaceActionGetDeliveryMethodsToSendOneTimePassword
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetDeliveryMethodsToSendOneTimePassword : AbstractAction
    { 
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetDeliveryMethodsToSendOneTimePassword class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetDeliveryMethodsToSendOneTimePassword(ObjectId id) : base(id)
        {
        }
    }
}
