using System;
using Lightstreamer.DotNet.Client;
using Newtonsoft.Json.Linq;

using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Notifications
{
    /// <summary>
    /// Receives the push messages of the user's notification item. Each message is the JSON event
    /// described in NotificationEntry; it is turned into a final allocation notification and
    /// handed to the synchronization manager.
    /// </summary>
    public class NotificationTableListener : ITableListener
    {
        public void OnUpdate(int itemPos, string itemName, IUpdateInfo update)
        {
            ILCLogging.LogEnter(itemPos, itemName);
            string message = update.GetNewValue(" message");
            if (string.IsNullOrEmpty(message))
            {
                ILCLogging.LogExit();
                return;
            }
            try
            {
                NotificationEventData eventData = Parse(message);
                if (eventData != null)
                {
                    ILCLogging.LogDebug(eventData.ToString());
                    SynchronizationManager.Instance.TriggerFinalAllocationNotificationEvent(new FinalAllocationNotificationEventArgs(eventData));
                }
            }
            catch (Exception e)
            {
                ILCLogging.LogError(e);
            }
            ILCLogging.LogExit();
        }

        public void OnUnsubscr(int itemPos, string itemName)
        {
            ILCLogging.LogEnter(itemPos, itemName);
        }

        /// <summary>
        /// Reads senderId, _eventDate and eventParams, either at the top level or under _data.
        /// Null when the message carries no eventParams.
        /// </summary>
        internal static NotificationEventData Parse(string message)
        {
            JObject root = JObject.Parse(message);
            JObject data = root["_data"] as JObject ?? root;
            JObject eventParams = data["eventParams"] as JObject;
            if (eventParams == null)
            {
                return null;
            }
            return new NotificationEventData()
            {
                SenderId = (string)data["senderId"],
                EventDate = (string)data["_eventDate"],
                EventParams = new NotificationEventParams()
                {
                    DealId = (string)eventParams["DEAL_ID"],
                    DealGroupId = (string)eventParams["DEAL_GROUP_ID"],
                    EventType = (string)eventParams["EVENT_TYPE"],
                    SenderFirstName = (string)eventParams["SENDER_FIRST_NAME"],
                    SenderLastName = (string)eventParams["SENDER_LAST_NAME"],
                    ResourceBundleBase = (string)eventParams["ResourceBundleBase"],
                    MessageType = (string)eventParams["MessageType"],
                    VersionId = (string)eventParams["VERSION_ID"],
                    TransferStatusId = (string)eventParams["TRANSFER_STATUS_ID"]
                }
            };
        }
    }
}
