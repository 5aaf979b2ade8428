/*
 * Receives Lightstreamer client connection callbacks and logs each one. Every kind of connection
 * loss is turned into a StatusUpdate event whose message is "DISCONNECTED". OnClose, OnEnd and the
 * three OnFailure overloads raise that event before they log. The other callbacks only log, except
 * OnNewBytes, which adds to a running byte total that OnClose writes to the debug log.
 */
using System;
using Lightstreamer.DotNet.Client;

using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Notifications
{
    public class LightStreamerDisconnectedEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class NotificationConnectionListener : IConnectionListener
    {
        /// <summary>
        /// Raised with Message "DISCONNECTED" from OnClose, OnEnd and each OnFailure overload.
        /// Handlers run synchronously on the thread that delivers the Lightstreamer callback,
        /// before the callback logs anything.
        /// </summary>
        public event EventHandler<LightStreamerDisconnectedEventArgs> StatusUpdate;

        /// <summary>
        /// Running total of received bytes for this listener's lifetime. Nothing here resets it, so
        /// OnClose reports the sum over every session the instance has served.
        /// </summary>
        private long bytes = 0;

        public NotificationConnectionListener()
        {
            ILCLogging.LogEnter();
        }

        public void OnConnectionEstablished()
        {
            ILCLogging.LogEnter();
        }

        public void OnSessionStarted(bool isPolling)
        {
            ILCLogging.LogEnter(isPolling);
            ILCLogging.LogDebug(isPolling ? "smart polling session started" : "streaming session started");
        }

        public void OnNewBytes(long newBytes)
        {
            bytes += newBytes;
        }

        public void OnDataError(PushServerException e)
        {
            ILCLogging.LogError(e);
        }

        public void OnActivityWarning(bool warningOn)
        {
            ILCLogging.LogEnter(warningOn);
            ILCLogging.LogDebug(warningOn ? "connection stalled" : "connection no longer stalled");
        }

        public void OnClose()
        {
            OnStatusUpdate("DISCONNECTED");
            ILCLogging.LogEnter();
            ILCLogging.LogDebug("total bytes: " + bytes);
        }

        public void OnEnd(int cause)
        {
            OnStatusUpdate("DISCONNECTED");
            ILCLogging.LogEnter(cause);
            ILCLogging.LogDebug("connection forcibly closed: cause = " + cause);
        }

        public void OnFailure(PushServerException e)
        {
            OnStatusUpdate("DISCONNECTED");
            ILCLogging.LogEnter(e);
        }

        public void OnFailure(PushUserException e)
        {
            OnStatusUpdate("DISCONNECTED");
            ILCLogging.LogEnter(e);          
        }

        public void OnFailure(PushConnException e)
        {
            OnStatusUpdate("DISCONNECTED");
            ILCLogging.LogEnter(e);
        }

        private void OnStatusUpdate(string message)
        {
            // Copying the delegate to a local first keeps the null check and the call working on
            // the same handler list, even if a subscriber detaches in between.
            EventHandler<LightStreamerDisconnectedEventArgs> handler = StatusUpdate;
            if (null != handler)
            {
                LightStreamerDisconnectedEventArgs args = new LightStreamerDisconnectedEventArgs();
                args.Message = message;            
                handler(this, args);
            }
        }
    }
}
