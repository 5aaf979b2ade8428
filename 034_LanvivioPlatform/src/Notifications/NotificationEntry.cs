using Lanvivio.Common.Utilities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Lanvivio.Platform.Notifications
{
    /// <summary>
    /// Class hold the notification entry which receives from LightStreamer
    /// Entry holds the values based on the below mentioned json syntaxs
    /// {
	///	    "senderId": "3e13c86a-d3b1-4f6d-88d3-2B2B2d8B2d3A",
	///	    "_eventDate": "1214155843383",
	///	    "eventParams": {
	///		    "DEAL_ID": "EF1F742B2C-F7B7-4F9C-C3B9-CE9534FAF6B",
	///		    "DEAL_GROUP_ID": "b162dbf9-4b16-470e-938f-2b359EFC29E401",
	///		    "EVENT_TYPE": "TRANSER_COMPLETE_NOTIFY",
	///		    "SENDER_FIRST_NAME": "Ted",
	///	        "SENDER_LAST_NAME": "Test",
	///		    "ResourceBundleBase": "notif_ui_native_msg",
	///		    "MessageType": "WKSP_WORKING_SESSION_RESPONSE_SUBMITTED_MSG",
	///		    "VERSION_ID": "1",
	///		    "TRANSFER_STATUS_ID": "86cb48ff-c29b-7d07-B15d-65FC192a6CE9",		 
	///		    "ACTION_TYPE":"ADD"
    ///       }
    ///}
    /// </summary>
    public class NotificationEntry : INotifyPropertyChanged
    {
        private NotificationCategory _notificationCategory;
        /// <summary>
        /// Every setter raises PropertyChanged, even when the value is unchanged. The name string
        /// must match the property name, or bindings miss the update.
        /// </summary>
        public NotificationCategory NotificationCategory
        {
            get { return _notificationCategory; }
            set
            {
                _notificationCategory = value;
                OnPropertyChanged("NotificationCategory");
            }
        }


        private NotificationType _notificationType;
        public NotificationType NotificationType
        {
            get { return _notificationType; }
            set
            {
                _notificationType = value;
                OnPropertyChanged("NotificationType");
            }
        }


        private string _transferStatusId;
        public string TransferStatusId
        {
            get { return _transferStatusId; }
            set
            {
                _transferStatusId = value;
                OnPropertyChanged("TransferStatusId");
            }
        }


        private string _messageType;
        public string MessageType
        {
            get { return _messageType; }
            set
            {
                _messageType = value;
                OnPropertyChanged("MessageType");
            }
        }


        private string _version;
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                OnPropertyChanged("Version");
            }
        }

        private int _aggregationCount;
        public int AggregationCount
        {
            get { return _aggregationCount; }
            set
            {
                _aggregationCount = value;
                OnPropertyChanged("AggregationCount");
            }
        }

        private string _dealId;
        public string DealId
        {
            get { return _dealId; }
            set
            {
                _dealId = value;
                OnPropertyChanged("DealId");
            }
        }


        private string _dealGroupId;
        public string DealGroupId
        {
            get { return _dealGroupId; }
            set
            {
                _dealGroupId = value;
                OnPropertyChanged("DealGroupId");
            }
        }


        private string _eventType;
        public string EventType
        {
            get { return _eventType; }
            set
            {
                _eventType = value;
                OnPropertyChanged("EventType");
            }
        }


        /// <summary>
        /// The handler is copied first, so an unsubscribe between the check and the call cannot
        /// make it null.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
    

    /// <summary>
    /// Clas holds the collection of notification entries
    /// </summary>
    public class NotificationEntryList : ObservableCollection<NotificationEntry>
    {
    }

    /// <summary>
    ///  "_data": {
    ///	"senderId": "3e13c86a-d3b1-4f6d-88d3-2B2B2d8B2d3A",
    ///	"_eventDate": "1214155843383",
    ///	"eventParams": {
    ///		"DEAL_ID": "EF1F742B2C-F7B7-4F9C-C3B9-CE9534FAF6B",
    ///		"DEAL_GROUP_ID": "b162dbf9-4b16-470e-938f-2b359EFC29E401",
    ///		"EVENT_TYPE": "TRANSER_COMPLETE_NOTIFY",
    ///		"SENDER_FIRST_NAME": "Ted",
    ///		"SENDER_LAST_NAME": "Test",
    ///		"ResourceBundleBase": "notif_ui_native_msg",
    ///		"MessageType": "WKSP_WORKING_SESSION_RESPONSE_SUBMITTED_MSG",
    ///		"VERSION_ID": "1",
    ///		"TRANSFER_STATUS_ID": "86cb48ff-c29b-7d07-B15d-65FC192a6CE9",
    ///		"ACTION_TYPE": "ADD"}
    /// </summary>
    public class NotificationEventData
    {
        public string SenderId { get; set; }
        public string EventDate { get; set; }
        public NotificationEventParams EventParams { get; set; }

        public override string ToString()
        {
            // EventParams must be set, or this throws NullReferenceException. The other properties
            // may be null and print as empty.
            return "" 
            + "\n SenderId: " + SenderId
            + "\n EventDate: " + EventDate
            + "\n EventDate[dt]: " + MilliSecondDateTime.GetDateTime(EventDate)
            + "\n EventParams.DealGroupId: " + EventParams.DealGroupId
            + "\n EventParams.EventParams.DealId: " + EventParams.DealId
            + "\n EventParams.MessageType: " + EventParams.MessageType
            + "\n EventParams.ResourceBundleBase: " + EventParams.ResourceBundleBase 
            + "\n EventParams.SenderFirstName: " + EventParams.SenderFirstName 
            + "\n EventParams.SenderLastName: " + EventParams.SenderLastName 
            + "\n EventParams.TransferStatusId: " + EventParams.TransferStatusId 
            + "\n EventParams.VersionId: " + EventParams.VersionId;
        }
    }

    /// <summary>
    /// The entry_event holds information on what action to take with the message. All entry_events will be stored on the client for historical reasons (ie the activity center). 
    /// To distinguish between entry_events which need to be processed and those which are for historical purposes, there will be an attribute to indicate if it should be processed.
    /// 
    /// _entry_event:{ 
    /// "senderId" : "3e13c86a-d3b1-4f6d-88d3-2B2B2d8B2d3A",
    /// "_eventDate" : "1214155843383", 
    /// "eventParams"
    /// {
    /// "DEAL_ID":"EF1F742B2C-F7B7-4F9C-C3B9-CE9534FAF6B",
    /// "DEAL_GROUP_ID":"b162dbf9-4b16-470e-938f-2b359EFC29E401",
    /// "EVENT_TYPE":"TRANSER_COMPLETE_NOTIFY",
    /// "SENDER_FIRST_NAME":"Ted",
    /// "SENDER_LAST_NAME":"Test",
    /// "ResourceBundleBase":"notif_ui_native_msg",
    /// "MessageType":"WKSP_WORKING_SESSION_RESPONSE_SUBMITTED_MSG",
    /// "VERSION_ID":"1",
    /// "TRANSFER_STATUS_ID":"86cb48ff-c29b-7d07-B15d-65FC192a6CE9",
    /// "ACTION_TYPE":"ADD"}
    /// }
    /// </summary>
    public class NotificationEventParams
    {        
            public string DealId { get; set; }
            public string DealGroupId { get; set; }
            public string EventType { get; set; }
            public string SenderFirstName { get; set; }
            public string SenderLastName { get; set; }
            public string ResourceBundleBase { get; set; }
            public string MessageType { get; set; }
            public string VersionId { get; set; }
            public string TransferStatusId { get; set; }
    }

    /// <summary>
    /// Conversion helpers for the text values in notification payloads.
    /// </summary>
    public static class ExtendArgsConversion
    {
        /// <summary>
        /// long.TryParse sets the result to 0 when parsing fails, so null, empty, non-numeric or
        /// out-of-range text returns 0. For example, "42" gives 42 and "abc" gives 0.
        /// </summary>
        public static long ToLong(this string s)
        {
            long value = long.MinValue;
            long.TryParse(s, out value);
            return value;            
        }
    }
}
