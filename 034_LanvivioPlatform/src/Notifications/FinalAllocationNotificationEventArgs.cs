/*
 * Carries one final allocation notification as plain string properties. The constructor copies
 * seven fields out of the params of NotificationEventData, and GetNotificationEventData builds new
 * event data from the same seven fields, so both directions map the same values.
 */
using System;

namespace Lanvivio.Platform.Notifications
{
    /// <summary>
    /// One final allocation notification as pushed to the user, flattened from its event data.
    /// </summary>
    [Serializable]
    public class FinalAllocationNotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves every property null.
        /// </summary>
        public FinalAllocationNotificationEventArgs()
        {
        }

        public FinalAllocationNotificationEventArgs(NotificationEventData eventData)
        {
            // With null event data or null params nothing is copied and every property stays null,
            // the same as with the parameterless constructor.
            if (eventData != null && eventData.EventParams != null)
            {
                DealId = eventData.EventParams.DealId;
                DealGroupId = eventData.EventParams.DealGroupId;
                MessageType = eventData.EventParams.MessageType;
                SenderFirstName = eventData.EventParams.SenderFirstName;
                SenderLastName = eventData.EventParams.SenderLastName;
                TransferStatusId = eventData.EventParams.TransferStatusId;
                // The params' VersionId is stored as Version, and GetNotificationEventData maps it
                // back to VersionId.
                Version = eventData.EventParams.VersionId;
            }
        }

        public string DealId { get; set; }

        public string DealGroupId { get; set; }

        public string TransferStatusId { get; set; }

        public string MessageType { get; set; }

        public string SenderFirstName { get; set; }

        public string SenderLastName { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// The notification again as event data, as it is queued for processing.
        /// </summary>
        public NotificationEventData GetNotificationEventData
        {
            get
            {
                // Each get builds new NotificationEventData and NotificationEventParams objects
                // from the current property values.
                return new NotificationEventData()
                {
                    EventParams = new NotificationEventParams()
                    {
                        DealId = DealId,
                        DealGroupId = DealGroupId,
                        MessageType = MessageType,
                        SenderFirstName = SenderFirstName,
                        SenderLastName = SenderLastName,
                        TransferStatusId = TransferStatusId,
                        VersionId = Version
                    }
                };
            }
        }
    }
}
