/*
 * A process-wide singleton that queues analytics events in memory and posts them one at a time on
 * a timer to the configured tracking URL plus "/track". The constructor reads configuration
 * (token, URL, timer interval, enabled flag, client type), the .NET versions and a hashed device
 * ID. SetOfflineMode(false) calls Initialize, which snapshots the super properties and starts the
 * timer. Each tick dequeues one event, fills in the super properties, token and user ID, and posts
 * the Base64-encoded JSON as form data; a failed post re-queues the event. Going offline stops the
 * timer and writes queued events to a per-user file, and going online reloads the file, deletes it
 * and restarts the timer.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;
using Lanvivio.Platform.ThreadSafeCollections;
using System.Timers;
using Lanvivio.Common.Utilities.Analytics;
using System.Text;
using Lanvivio.Common.Utilities;
using System.Web.Script.Serialization;
using Lanvivio.Common.Utilities.Logging;
using Microsoft.VisualBasic.Devices;
using System.Management;
using Lanvivio.Common.BusinessObject;
using System.Threading;
using System.IO;
using Lanvivio.Platform.PersistenceHelper;

namespace Lanvivio.Platform.ObjectImpl.Analytics
{
    public sealed class AnalyticsProviderHelper
    {
        #region Members
        /// <summary>
        /// Created eagerly when the class is first touched, so all the constructor's configuration
        /// reads happen once per process.
        /// </summary>
        private static readonly AnalyticsProviderHelper instance = new AnalyticsProviderHelper();
        private WebProxy webProxy;
        private Dictionary<string, object> superProperties;
        private bool isInOfflineMode;
        /// <summary>
        /// token and trackingURL are what the sender actually uses. They are copied from
        /// analyticsToken and analyticsTrackingUrl only in Initialize, and while either is empty
        /// the ticks send nothing.
        /// </summary>
        private string trackingURL = string.Empty;
        private string token = string.Empty;
        private string userId = string.Empty;
        private string userName = string.Empty;
        private string organizationId = string.Empty;
        private string analyticsToken = string.Empty;
        private string analyticsTrackingUrl = string.Empty;
        /// <summary>
        /// Shared between callers of TrackAnalytics and the timer's thread-pool callback, which is
        /// why a thread-safe queue is used.
        /// </summary>
        ThreadSafeCollections.SafeQueue<AnalyticsEvent> eventQueue = new ThreadSafeCollections.SafeQueue<AnalyticsEvent>();
        System.Timers.Timer processEventQueueTimer;
        private const string PERSISTED_ANALYTICS_EVENT_FILENAME = "PersistedEvents";
        private string dotNetVersions = string.Empty;
        private string distinctId = string.Empty;
        private bool isInitialized = false;
        /// <summary>
        /// Guards against overlapping ticks: System.Timers.Timer raises Elapsed on pool threads, so
        /// a new tick can fire while a slow POST is still running.
        /// </summary>
        private bool processingInProgress = false;
        /// <summary>
        /// Zero means not yet read. GetAnalyticsTimerInterval falls back to 1000 ms when the
        /// configured value can't be parsed.
        /// </summary>
        private int analyticsTimerInterval = 0;
        private bool isAnalyticsEnabled = false;
        /// <summary>
        /// The three client IDs for which queued events are persisted and reloaded across offline
        /// periods. Every other client drops its queue on going offline.
        /// </summary>
        private const string MELTEVEL_CLIENT_DALVIRIA = "MELTEVEL";
        private const string DALVIRIA_CLIENT_ID = "ILC-WSB";
        private const string FILESPLIT_CLIENT_ID = "ILC-FileSplit";
        private bool isClickOnceLaunch = false;
        /// <summary>
        /// Decides which public TrackAnalytics overload accepts events, which event-type name is
        /// sent, and which super properties are added.
        /// </summary>
        private bool isMELTEVELClient = false;
        #endregion
        #region Constructor
        /// <summary>
        /// The distinct ID and .NET versions are computed once here and later copied into the super
        /// properties by Initialize.
        /// </summary>
        private AnalyticsProviderHelper()
        {
            SetAnalyticsPropertiesFromDWConfig();
            SetDotNetVersions();
            SetDistinctId();
        }

        #endregion

        #region Public Methods

        public static AnalyticsProviderHelper Instance
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// userId is read when each event is sent, so later changes take effect. organizationId
        /// goes into the super properties, which Initialize snapshots once, so it must be set
        /// before the first Initialize to be reported. userName keys the offline persistence file.
        /// </summary>
        public void SetUserProfile(string userId, string userName, string organizationId)
        {

            this.userId = userId;
            this.userName = userName;
            this.organizationId = organizationId;
        }
        private void SetDotNetVersions()
        {
            dotNetVersions = CommonUtilities.GetDotNetVersions();
        }
        /// <summary>
        /// MD5 yields exactly 16 bytes, the size the Guid(byte[]) constructor needs, so the same
        /// device ID always maps to the same GUID string across runs. An empty device ID leaves the
        /// distinct ID empty. Any exception falls back to the string of a default-constructed Guid.
        /// </summary>
        private void SetDistinctId()
        {
            distinctId = "";
            try
            {
                string deviceId = CommonUtilities.GetUniqueDeviceId();
                if (!string.IsNullOrEmpty(deviceId))
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        // Encoding.Default is the system code page on .NET Framework, so a device
                        // ID with non-ASCII characters can hash differently under another code
                        // page.
                        var hash = md5.ComputeHash(Encoding.Default.GetBytes(deviceId));
                        var guid = new Guid(hash);
                        distinctId = guid.ToString();
                    }
                }
            }
            catch
            {
                distinctId = new Guid().ToString();
            }
        }
        /// <summary>
        /// Both branches act on the timer only if it exists, that is, once Initialize has run with
        /// analytics enabled. Going online calls Initialize first, which does nothing when
        /// analytics is disabled or already set up. It then reloads persisted events before
        /// restarting the timer, so those events join the queue ahead of the next tick.
        /// </summary>
        public void SetOfflineMode(bool isInOfflineMode)
        {
            this.isInOfflineMode = isInOfflineMode;
            if (this.isInOfflineMode)
            {
                if (processEventQueueTimer != null)
                {
                    processEventQueueTimer.Enabled = false;
                    processEventQueueTimer.Stop();
                    //persist in-memory events
                    PersistPendingEvents();
                }
            }
            else
            {
                Initialize();
                if (processEventQueueTimer != null)
                {
                    //retrieve persisted events
                    RetrievePendingEvents();
                    processEventQueueTimer.Enabled = true;
                    processEventQueueTimer.Start();
                }
            }
        }
        private void SetAnalyticsTokenAndURL(string token, string trackingURL)
        {
            this.token = token;
            this.trackingURL = trackingURL;
        }
        private int GetAnalyticsTimerInterval()
        {
            // A cached value of zero or less is read again from configuration. If that value can't
            // be parsed, 1000 ms is used; a value that parses is returned as parsed.
            if (analyticsTimerInterval <= 0 && !int.TryParse(BusinessConfiguration.GetConfigurationValue("AnalyticsTimerInterval"), out analyticsTimerInterval))
            {
                analyticsTimerInterval = 1000;
            }
            return analyticsTimerInterval;
        }
        /// <summary>
        /// Lazy read: the constructor normally fills analyticsToken already, including the
        /// non-production override, so configuration is read here only if the token is still empty.
        /// </summary>
        private string GetAnalyticsToken()
        {
            if (string.IsNullOrEmpty(analyticsToken))
            {
                if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "meltevel")
                {
                    analyticsToken = BusinessConfiguration.GetConfigurationValue("AnalyticsToken_MELTEVEL");
                }
                else
                {
                    analyticsToken = BusinessConfiguration.GetConfigurationValue("AnalyticsToken");
                }
            }
            return analyticsToken;
        }
        private string GetAnalyticsTrackingUrl()
        {
            if (string.IsNullOrEmpty(analyticsTrackingUrl))
            {
                analyticsTrackingUrl = BusinessConfiguration.GetConfigurationValue("AnalyticsTrackingUrl");
            }
            return analyticsTrackingUrl;
        }
        /// <summary>
        /// The client name is compared case-insensitively through ToLower. When ArcHostName is set
        /// and matches neither production host name (a case-insensitive comparison), the token from
        /// configuration is replaced by the non-production token for that client type. An empty
        /// host name keeps the configured token.
        /// </summary>
        private void SetAnalyticsPropertiesFromDWConfig()
        {
            if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "meltevel")
            {
                analyticsToken = BusinessConfiguration.GetConfigurationValue("AnalyticsToken_MELTEVEL");
            }
            else
            {
                analyticsToken = BusinessConfiguration.GetConfigurationValue("AnalyticsToken");
            }
            isClickOnceLaunch = false;
            string hostName = BusinessConfiguration.GetConfigurationValue("ArcHostName");
            if (!string.IsNullOrEmpty(hostName))
            {
                if (string.Compare(hostName, "services.example", true) != 0 && string.Compare(hostName, "webservices.example", true) != 0)
                {
                    if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "meltevel")
                    {
                        analyticsToken = "<ANALYTICS_TOKEN_MELTEVEL_NONPROD>";
                    }
                    else
                    {
                        analyticsToken = "<ANALYTICS_TOKEN_NONPROD>";
                    }
                }
            }
            analyticsTrackingUrl = BusinessConfiguration.GetConfigurationValue("AnalyticsTrackingUrl");
            // If parsing fails, TryParse leaves 0, and GetAnalyticsTimerInterval later substitutes
            // its default.
            int.TryParse(BusinessConfiguration.GetConfigurationValue("AnalyticsTimerInterval"), out analyticsTimerInterval);
            SetConfigAnalyticsEnabled();
            if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "meltevel")
            {
                isMELTEVELClient = true;
            }

        }

        /// <summary>
        /// This only ever sets the flag to true. A missing or invalid EnableAnalytics value leaves
        /// it false, and nothing shown resets it.
        /// </summary>
        private void SetConfigAnalyticsEnabled()
        {
            bool configAnalyticsEnabled = false;
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableAnalytics"), out configAnalyticsEnabled);
            if (configAnalyticsEnabled)
            {
                isAnalyticsEnabled = true;
            }
            ILCLogging.HandleLogging("SetConfigAnalyticsEnabled - isAnalyticsEnabled Value: " + isAnalyticsEnabled.ToString(), LogMessageType.Info, LogMessagePriority.Low);
        }
        /// <summary>
        /// Any exception stops the adding partway, but the partial dictionary is still returned.
        /// For example, if the WMI processor query throws, the result has locale through RAM Size
        /// but no CPU, Client ID, Org ID, Internal User or Environment Type.
        /// </summary>
        private Dictionary<string, object> GetAnalyticsSuperProperties()
        {
            Dictionary<string, object> superProperties = new Dictionary<string, object>();
            try
            {
                string operatingSystem = CommonUtilities.GetOSFriendlyName();
                if (string.IsNullOrEmpty(operatingSystem))
                {
                    operatingSystem = Environment.OSVersion.ToString();
                }

                // Appends the process bitness to the OS name, as in "<os name>, 64-bit".
                string operatingSystemBitDigits = operatingSystem + (CommonUtilities.Is64BitProcess() ? ", 64-bit" : ", 32-bit");
                string locale = CommonUtilities.GetAppCulture().Name;
                if (string.IsNullOrEmpty(locale))
                {
                    locale = "en-US";
                }
                superProperties.Add("User Locale", locale);
                superProperties.Add("App Version", CommonUtilities.GetProductVersion());
                superProperties.Add("OS", operatingSystemBitDigits);
                superProperties.Add("Microsoft Dot Net Framework Version", dotNetVersions);
                superProperties.Add("distinct_id", distinctId);
            // ClickOnce and FileSplit flags are reported only for non-MELTEVEL clients.
            if (!isMELTEVELClient)
            {
                superProperties.Add("ClickOnce Launch", isClickOnceLaunch);
            }

            if (!isMELTEVELClient)
            {           
                superProperties.Add("FileSplit Enabled", CommonUtilities.IsFileSplitEnabled);
            }

                ComputerInfo objInfo = new ComputerInfo();
                superProperties.Add("RAM Size", MetadataUtility.BytesToString(objInfo.TotalPhysicalMemory));

                // Only the first Win32_Processor instance is read, so a machine with several
                // processors reports the first one's name.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
                string processorName = string.Empty;
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    processorName = queryObj["Name"].ToString();
                    break;
                }
                superProperties.Add("CPU", processorName);
                superProperties.Add("Client ID", ConnectionParameters.GetClientId());
            superProperties.Add("Org ID", organizationId);
            // Entries are used exactly as written after splitting on commas, without trimming or
            // lowercasing. Only the user name is lowercased before the EndsWith test, and a null
            // current user counts as not internal.
            string internalDomainList = BusinessConfiguration.GetConfigurationValue("InternalDomainList");
            bool isInternalUser = false;
            if (!string.IsNullOrEmpty(internalDomainList))
            {
                string[] internalDomains = internalDomainList.Split(new char[] { ',' });
                if (internalDomains != null && internalDomains.Length != 0)
                {
                    foreach (string internalDomain in internalDomains)
                    {
                        if (Context.currentContext.User != null && Context.currentContext.User.Name.ToLower().EndsWith(internalDomain))
                        {
                            isInternalUser = true;
                            break;
                        }
                    }
                }
            }
            superProperties.Add("Internal User", isInternalUser);
            if (isMELTEVELClient)
            {
                superProperties.Add("Environment Type", "Windows Service");
            }
            else
            {
                // Takes the SessionName environment variable of the running process, which is null
                // if it isn't set.
                superProperties.Add("Environment Type", Environment.GetEnvironmentVariable("SessionName"));
            }

        }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
            return superProperties;
        }
        /// <summary>
        /// A one-time setup that does nothing when analytics is disabled. The timer is created
        /// already enabled, so ticks begin at once. The super properties are taken as a snapshot
        /// here, and later profile changes don't reach them.
        /// </summary>
        private void Initialize()
        {
            if (!isAnalyticsEnabled)
            {
                return;
            }

            if (!isInitialized)
            {
                string analyticsToken = GetAnalyticsToken();
                string analyticsTrackingUrl = GetAnalyticsTrackingUrl();
                int analyticsTimerInterval = GetAnalyticsTimerInterval();
                SetAnalyticsTokenAndURL(analyticsToken, analyticsTrackingUrl);
                superProperties = GetAnalyticsSuperProperties();
                processEventQueueTimer = new System.Timers.Timer()
                {
                    Interval = analyticsTimerInterval,
                    Enabled = true
                };
                processEventQueueTimer.Elapsed += ProcessEventQueueTimer_Elapsed;
                isInitialized = true;
            }
        }

        /// <summary>
        /// Each tick sends at most one event. With the 1000 ms default that caps delivery at about
        /// 60 events a minute however long the queue gets.
        /// </summary>
        private void ProcessEventQueueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if(!isInitialized)
                {
                    return;
                }
                if (processingInProgress)
                {
                    return;
                }
                processingInProgress = true;
                // Nothing is sent until both the token and the tracking URL are non-empty. Until
                // then, events simply wait in the queue.
                if (!string.IsNullOrEmpty(trackingURL) && !string.IsNullOrEmpty(token) && eventQueue != null && eventQueue.Count > 0)
                {
                    ProcessNextTrackingEvent();
                }
                processingInProgress = false;
            }   
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }
        /// <summary>
        /// Can be used for both offline and online events
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="properties"></param>
        public void TrackAnalytics(Common.Utilities.AnalyticsEventType_MELTEVEL eventType, Dictionary<string, object> properties)
        {
            if (!isAnalyticsEnabled)
            {
                return;
            }
            if (!isMELTEVELClient)
            {
                return;
            }
            try
            {
                AnalyticsEvent analyticsEvent = new AnalyticsEvent(eventType, properties);
                if (!analyticsEvent.Properties.ContainsKey("Event Time"))
                {
                    analyticsEvent.Properties.Add("Event Time", DateTime.UtcNow.ToString());
                }
                this.eventQueue.Enqueue(analyticsEvent);
                ILCLogging.HandleLogging("In TrackAsync - " + eventType.ToString() + " queued", LogMessageType.Verbose, LogMessagePriority.Low);
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }

        /// <summary>
        /// Can be used for both offline and online events
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="properties"></param>
        public void TrackAnalytics(Common.Utilities.AnalyticsEventType_DALVIRIA eventType, Dictionary<string, object> properties)
        {
            if (!isAnalyticsEnabled)
            {
                return;
            }
            if (isMELTEVELClient)
            {
                return;
            }
            try
            {
                AnalyticsEvent analyticsEvent = new AnalyticsEvent(eventType, properties);
                if (!analyticsEvent.Properties.ContainsKey("Event Time"))
                {
                    analyticsEvent.Properties.Add("Event Time", DateTime.UtcNow.ToString());
                }
                this.eventQueue.Enqueue(analyticsEvent);
                ILCLogging.HandleLogging("In TrackAsync - " + eventType.ToString() + " queued", LogMessageType.Verbose, LogMessagePriority.Low);
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }
        /// <summary>
        /// Re-queues without the enabled or client-type checks and without adding Event Time. It is
        /// used for failed sends and for events reloaded from disk.
        /// </summary>
        private void TrackAnalytics(AnalyticsEvent analyticsEvent)
        {
            try
            {
                this.eventQueue.Enqueue(analyticsEvent);
                ILCLogging.HandleLogging("In TrackAsync - " + analyticsEvent.EventType_DALVIRIA.ToString() + " queued", LogMessageType.Verbose, LogMessagePriority.Low);
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }

        /// <summary>
        /// Applies to requests made after this call. While it is null, the request keeps
        /// WebRequest's default proxy.
        /// </summary>
        public void SetProxy(WebProxy webProxy)
        {
            this.webProxy = webProxy;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Takes one event off the head of the queue. An event whose Properties is null is dropped
        /// and not sent.
        /// </summary>
        private void ProcessNextTrackingEvent()
        {
            try
            {
                AnalyticsEvent analyticsEvent = null;
                eventQueue.Dequeue(out analyticsEvent);
                if (analyticsEvent != null && analyticsEvent.Properties!=null)
                {
                    SendTrackingEvent(analyticsEvent);
                }
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }
        /// <summary>
        /// Fills in the super properties, "time", "token" and "User ID" only where the event lacks
        /// those keys, so values the caller supplied win. The additions go into the event's own
        /// dictionary, so a re-queued event keeps the token and user ID from its first attempt.
        /// </summary>
        private void SendTrackingEvent(object state)
        {
            AnalyticsEvent analyticsEvent = (AnalyticsEvent)state;
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;

            try
            {
                foreach (KeyValuePair<string, object> kvp in superProperties)
                {
                    if (!analyticsEvent.Properties.ContainsKey(kvp.Key))
                    {
                        analyticsEvent.Properties.Add(kvp.Key, kvp.Value);
                    }
                }

                if (!analyticsEvent.Properties.ContainsKey("time"))
                {
                    analyticsEvent.Properties.Add("time", analyticsEvent.Time.ToString());
                }

                if (!analyticsEvent.Properties.ContainsKey("token"))
                {
                    analyticsEvent.Properties.Add("token", token);
                }

                if (!analyticsEvent.Properties.ContainsKey("User ID"))
                {
                    analyticsEvent.Properties.Add("User ID", userId);
                }

                // A trackingURL of "X" gives the endpoint "X/track".
                string urlFormat = "{0}/track";
                string data = "data=";
                string analyticsEventType = "";
                if (isMELTEVELClient)
                {
                    analyticsEventType = analyticsEvent.GetEventType_MELTEVEL();
                }
                else
                {
                    analyticsEventType = analyticsEvent.GetEventType_DALVIRIA();
                }
                // The @event member serializes as the JSON key "event", next to "properties".
                string json = new JavaScriptSerializer().Serialize(new
                {
                    @event = analyticsEventType,
                    properties = analyticsEvent.Properties
                });

                // The JSON is Base64-encoded and sent as the form field data; the encoded text is
                // URL-escaped, so any '+' or '/' survives form decoding.
                json = json.Base64Encode();
                string url = string.Format(urlFormat, trackingURL);
                data += Uri.EscapeDataString(json);

                webRequest = WebRequest.Create(url) as HttpWebRequest;
                if (webProxy != null)
                {
                    webRequest.Proxy = webProxy;
                }
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";

                var byteData = Encoding.UTF8.GetBytes(data);
                webRequest.ContentLength = byteData.Length;
                using (var stream = webRequest.GetRequestStream())
                {
                    stream.Write(byteData, 0, byteData.Length);
                }

                // GetResponse throws a WebException for error statuses, so those go to the catch
                // and the event is re-queued. A success status other than 200 is neither logged as
                // success nor retried.
                webResponse = webRequest.GetResponse() as HttpWebResponse;

                if (webResponse != null && webResponse.StatusCode == HttpStatusCode.OK)
                {
                    ILCLogging.HandleLogging("Successfully logged analytics event - " + analyticsEvent.EventType_DALVIRIA.ToString(), LogMessageType.Info, LogMessagePriority.Low);
                }
            }
            catch (Exception ex)
            {
                // The event goes back to the tail of the queue for any failure, including
                // serialization errors. It is tried again each time it reaches the head, for as
                // long as the failure lasts.
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
                if (analyticsEvent != null)
                {
                    TrackAnalytics(analyticsEvent);
                }
            }
            finally
            {
                // Aborting the request and closing the response release the connection on every
                // path.
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                webRequest = null;
                webResponse = null;
            }
        }
        /// <summary>
        /// Drains as many events as were counted at the start, then clears the queue. The array is
        /// written under a fixed file name keyed by userName, in WSB_Storage_Path when that is set
        /// and in the default location otherwise.
        /// </summary>
        private void PersistPendingEvents()
        {
            try
            {
                if (ConnectionParameters.GetClientId() != DALVIRIA_CLIENT_ID && ConnectionParameters.GetClientId() != FILESPLIT_CLIENT_ID && ConnectionParameters.GetClientId() != MELTEVEL_CLIENT_DALVIRIA)
                {
                    return;
                }
                List<AnalyticsEvent> analyticsEvents = new List<AnalyticsEvent>();
                AnalyticsEvent analyticsEvent = null;
                int pendingCount = eventQueue.Count;
                for (int i = 0; i < pendingCount; i++)
                {
                    eventQueue.Dequeue(out analyticsEvent);
                    analyticsEvents.Add(analyticsEvent);
                }
                eventQueue.ClearAndReset();
                string customStorageLocation = BusinessConfiguration.GetConfigurationValue("WSB_Storage_Path");
                if (string.IsNullOrEmpty(customStorageLocation))
                {
                    PersistenceHelper.PersistenceHelper.persistData(analyticsEvents.ToArray(), PERSISTED_ANALYTICS_EVENT_FILENAME, userName);
                }
                else
                {
                    PersistenceHelper.PersistenceHelper.persistData(analyticsEvents.ToArray(), PERSISTED_ANALYTICS_EVENT_FILENAME, userName, customStorageLocation);
                }
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }
        /// <summary>
        /// Re-queues everything read back, then deletes the persisted file even when nothing was
        /// retrieved. The location rule matches PersistPendingEvents, so both read and write the
        /// same file.
        /// </summary>
        private void RetrievePendingEvents()
        {
            try
            {
                if (ConnectionParameters.GetClientId() != DALVIRIA_CLIENT_ID && ConnectionParameters.GetClientId() != FILESPLIT_CLIENT_ID && ConnectionParameters.GetClientId() != MELTEVEL_CLIENT_DALVIRIA)
                {
                    return;
                }
                string customStorageLocation = BusinessConfiguration.GetConfigurationValue("WSB_Storage_Path");
                AnalyticsEvent[] retrievedEvents = null;

                if (string.IsNullOrEmpty(customStorageLocation))
                {
                    retrievedEvents = (AnalyticsEvent[])PersistenceHelper.PersistenceHelper.retrievePersistedData(PERSISTED_ANALYTICS_EVENT_FILENAME, userName);
                }
                else
                {
                    retrievedEvents = (AnalyticsEvent[])PersistenceHelper.PersistenceHelper.retrievePersistedData(PERSISTED_ANALYTICS_EVENT_FILENAME, userName, customStorageLocation);
                }

                if (retrievedEvents != null)
                {
                    foreach (AnalyticsEvent analyticsEvent in retrievedEvents)
                    {
                        // Uses the private overload, so reloaded events bypass the client-type
                        // filter and keep their original Event Time.
                        TrackAnalytics(analyticsEvent);
                    }
                }

                //Delete the Retrieved Persisted Data
                if (string.IsNullOrEmpty(customStorageLocation))
                {
                    PersistenceHelper.PersistenceHelper.DeletePersistedData(PERSISTED_ANALYTICS_EVENT_FILENAME, userName);
                }
                else
                {
                    PersistenceHelper.PersistenceHelper.DeletePersistedData(PERSISTED_ANALYTICS_EVENT_FILENAME, userName, customStorageLocation);
                }

            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.Low);
            }
        }
        #endregion
    }
}
