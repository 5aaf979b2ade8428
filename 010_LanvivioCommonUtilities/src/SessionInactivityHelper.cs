/*
 * Tracks user activity and idle time in static state and runs two background loops that raise
 * events from it. UpdateLastRequestTime and UpdateAppIdleTime record times on short-lived threads
 * under separate locks. The inactivity loop checks every 5 seconds whether the last request is
 * within 10 minutes of the SessionTimeout expiry, and the polling loop raises SessionPollingEvent
 * every 5 minutes unless the app has been idle for more than 5 minutes. SessionTimeout must be
 * above zero for the idle time to be recorded and for the warning to fire, and the warning also
 * stops the polling loop.
 */
using System;
using Lanvivio.Common.Utilities.Exceptions;
using System.Threading;
using System.Configuration;

namespace Lanvivio.Common.Utilities
{
    public class SessionInactivityHelper
    {
        /// <summary>
        /// MinValue means no request has been recorded yet; the inactivity loop and
        /// GetDateTimeForSessionExpiry treat it as nothing to check.
        /// </summary>
        private static DateTime lastRequestTime = DateTime.MinValue;
        private static readonly object _lock = new object();
        private static readonly object _appIdleLock = new object();
        /// <summary>
        /// Cached ClientName configuration value, read on first use and read again on each update
        /// while it stays empty.
        /// </summary>
        private static string clientName = string.Empty;

        private static DateTime appIdleDateTime
        { set; get; } = DateTime.MinValue;

        /// <summary>
        /// True from the first recorded idle time until a MinValue reset, so only the start of an
        /// idle period is kept.
        /// </summary>
        private static bool isAppIdle = false;        

        /// <summary>
        /// Both events are raised on the background loop threads with a null sender and null
        /// arguments.
        /// </summary>
        public static event EventHandler SessionInactivityEvent;
        public static event EventHandler SessionPollingEvent;        

        public static int SessionTimeout
        { set; get; } = 0;        

        private static DateTime GetLastRequestTime()
        {
            lock (_lock)
            {
                return lastRequestTime;
            }           
        }

        private static Thread inactivityThread = null;
        private static Thread sessionPollingThread = null;

        public static DateTime GetAppIdleTime()
        {
            lock (_appIdleLock)
            {
                return appIdleDateTime;
            }
        }

        /// <summary>
        /// Ignores every call while SessionTimeout is zero or less. MinValue clears the idle state;
        /// any other time is stored only if the app is not already idle, so later calls in the same
        /// idle period do not move its start.
        /// </summary>
        private static void UpdateAppIdleTimeImpl(DateTime dateTime)
        {
            try
            {
                lock (_appIdleLock)
                {
                    if (SessionTimeout <= 0)
                    {
                        return;
                    }

                    if (dateTime == DateTime.MinValue)
                    {
                        //Reset timer                       
                        appIdleDateTime = dateTime;
                        isAppIdle = false;
                    }
                    else
                    {
                        if (isAppIdle == false)
                        {
                            isAppIdle = true;
                            appIdleDateTime = dateTime;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each call starts a new thread, so the caller does not wait on the lock and the update
        /// may land after this method returns; failures to start the thread are swallowed.
        /// </summary>
        public static void UpdateAppIdleTime(DateTime dateTime)
        {
            try
            {
                new Thread(() =>
                {
                    UpdateAppIdleTimeImpl(dateTime);
                    return;
                }).Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records the current local time only when ClientName equals ILC-WSB in any letter case;
        /// for any other client lastRequestTime stays MinValue and the inactivity warning never
        /// fires.
        /// </summary>
        private static void UpdateLastRequestTimeImpl()
        {
            try
            {
                lock (_lock)
                {
                    if (string.IsNullOrEmpty(clientName))
                    {
                        clientName = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("ClientName");
                    }

                    //Update Only for windows App
                    if (string.Compare(clientName, "ILC-WSB", true) == 0)
                    {
                        lastRequestTime = DateTime.Now;
                    }               
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Like UpdateAppIdleTime, runs the update on a new thread for each call.
        /// </summary>
        public static void UpdateLastRequestTime()
        {
            try
            {
                new Thread(() =>
                {
                    UpdateLastRequestTimeImpl();
                    return;
                }).Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The DisableSessionInactivityCheck app setting turns the check off when it parses as
        /// true; a missing or unparseable value leaves it on. A running loop is stopped first, so
        /// calling this again restarts the watch with a single thread.
        /// </summary>
        public static void StartSessionInactivityTimer()
        {
            bool isDisableSessionInactivityCheck = false;

            var disableSessionInactivityCheck = ConfigurationManager.AppSettings["DisableSessionInactivityCheck"];
            if (!string.IsNullOrEmpty(disableSessionInactivityCheck))
            {
                Boolean.TryParse(disableSessionInactivityCheck, out isDisableSessionInactivityCheck);
            }

            if (isDisableSessionInactivityCheck == true)
            {
                return;
            }

            if (inactivityThread != null)
            {
                StopSessionInactivityTimer();
            }

            if (inactivityThread == null)
            {
                inactivityThread = new Thread(() =>
                {                    
                    StartSessionInactivityTimerImpl();
                    return;
                });

                inactivityThread.IsBackground = true;
                inactivityThread.Start();
            }                         
        }

        /// <summary>
        /// Uses the same setting, restart and background-thread handling as
        /// StartSessionInactivityTimer, for the polling loop.
        /// </summary>
        public static void StartSessionPollingTimer()
        {
            bool isDisableSessionInactivityCheck = false;

            var disableSessionInactivityCheck = ConfigurationManager.AppSettings["DisableSessionInactivityCheck"];
            if (!string.IsNullOrEmpty(disableSessionInactivityCheck))
            {
                Boolean.TryParse(disableSessionInactivityCheck, out isDisableSessionInactivityCheck);
            }

            if (isDisableSessionInactivityCheck == true)
            {
                return;
            }

            if (sessionPollingThread != null)
            {
                StopSessionPollingTimer();
            }

            if (sessionPollingThread == null)
            {
                sessionPollingThread = new Thread(() =>
                {
                    StartSessionPollingTimerImpl();
                    return;
                });

                sessionPollingThread.IsBackground = true;
                sessionPollingThread.Start();
            }
        }

        /// <summary>
        /// Aborts the polling thread and clears the field so the next start creates a new one;
        /// errors go to ILCException.HandleException.
        /// </summary>
        public static void StopSessionPollingTimer()
        {
            try
            {
                if (sessionPollingThread != null)
                {
                    sessionPollingThread.Abort();
                }

                sessionPollingThread = null;
            }
            catch (Exception excLocal)
            {
                ILCException.HandleException(excLocal);
            }
        }

        public static void StopSessionInactivityTimer()
        {
            try
            {
                if (inactivityThread != null)
                {
                    inactivityThread.Abort();
                }

                inactivityThread = null;
            }
            catch (Exception excLocal)
            {
                ILCException.HandleException(excLocal);
            }
        }

        private static void StartSessionPollingTimerImpl()
        {
            while (true)
            {
                DateTime lastFetchEventsDateTime = GetAppIdleTime();
                if (lastFetchEventsDateTime != DateTime.MinValue)
                {                    
                    TimeSpan currentEventDiff = DateTime.Now.Subtract(lastFetchEventsDateTime);
                    // Polls when no idle time is set or the idle period began no more than 5
                    // minutes ago, so an app idle for 3 minutes still raises the event and one
                    // idle for 6 does not until the idle time is reset.
                    if (currentEventDiff.TotalMinutes <= 5)
                    {
                        if (SessionPollingEvent != null)
                        {
                            SessionPollingEvent(null, null);                            
                        }
                    }
                }
                else
                {                    
                    if (SessionPollingEvent != null)
                    {
                        SessionPollingEvent(null, null);                        
                    }
                }

                // 300000 ms is the 5-minute polling interval.
                Thread.Sleep(300000);
            }
        }

        private static void StartSessionInactivityTimerImpl()
        {
            while (true)
            {
                DateTime currentLastRequestTime = GetLastRequestTime();
            
                if (currentLastRequestTime != DateTime.MinValue && 
                    SessionTimeout > 0)
                {
                    DateTime sessionExpiryTime = currentLastRequestTime.AddMinutes(SessionTimeout);
                    if (sessionExpiryTime != DateTime.MinValue)
                    {
                        //Show warning
                        DateTime timeAlmostExpired = sessionExpiryTime.AddMinutes(-10);
                        // The warning fires 10 minutes before expiry: with SessionTimeout 30 and a
                        // last request at minute 0, expiry is minute 30 and the event is raised on
                        // the first 5-second check after minute 20.
                        if (DateTime.Now > timeAlmostExpired)
                        {
                            StopSessionPollingTimer();

                            //Inform only once
                            if (SessionInactivityEvent != null)
                            {
                                SessionInactivityEvent(null, null);
                            }

                            // Leaving the loop ends this thread, so the warning is raised once per
                            // StartSessionInactivityTimer call.
                            break;
                        }
                    }
                }

                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Returns the last request time plus SessionTimeout minutes, or MinValue when no request
        /// is recorded or the timeout is not positive.
        /// </summary>
        public static DateTime GetDateTimeForSessionExpiry()
        {
            DateTime dateValue = DateTime.MinValue;
            DateTime currentLastRequestTime = GetLastRequestTime();

            if (currentLastRequestTime != DateTime.MinValue && SessionTimeout > 0)
            {
                dateValue = currentLastRequestTime.AddMinutes(SessionTimeout);
            }

            return dateValue;
        }
    }
}
