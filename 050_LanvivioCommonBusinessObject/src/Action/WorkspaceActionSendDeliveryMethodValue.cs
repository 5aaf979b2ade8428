using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Vb action to send delivery method value.
    /// </summary>
    [Serializable]
    public class WorkspaceActionSendDeliveryMethodValue : AbstractAction
    {
        /// <summary>
        /// DeliveryMethodValue names where the password is sent; IsViewLoadRequired asks for a view
        /// load after sending.
        /// </summary>
        public WorkspaceActionSendDeliveryMethodValue(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// Gets or sets the value of DeliveryMethodValue
        /// </summary>
        public string DeliveryMethodValue { get; set; }

        /// <summary>
        /// Gets or sets the value of IsViewLoadRequired
        /// </summary>
        public bool IsViewLoadRequired { get; set; }
    }
}
