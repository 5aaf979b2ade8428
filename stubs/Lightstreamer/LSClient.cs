// Stands in for the Lightstreamer push client (Lightstreamer.DotNet.Client.LSClient); it checks the server over HTTP and receives no pushed data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Lightstreamer.DotNet.Client
{
    /// <summary>
    /// Connection to a push server. Opening it sends one HTTP GET to the server URL and reports
    /// the outcome to the connection listener; subscriptions are kept here but no updates arrive.
    /// </summary>
    public class LSClient
    {
        private const int ProbeTimeout = 10000;

        private readonly object connectionLock = new object();
        private readonly Dictionary<SubscribedTableKey, Subscription> subscriptions = new Dictionary<SubscribedTableKey, Subscription>();
        private IConnectionListener connectionListener;
        private bool connected;

        /// <summary>
        /// Opens the connection: an unreachable server is reported as PushConnException, a refused
        /// user (401/403) as PushUserException and any other error status as PushServerException,
        /// each through OnFailure.
        /// </summary>
        public void OpenConnection(ConnectionInfo info, IConnectionListener listener)
        {
            CloseConnection();
            lock (connectionLock)
            {
                connectionListener = listener;
            }

            long received = 0;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(info.PushServerUrl);
                request.Method = "GET";
                request.Timeout = ProbeTimeout;
                request.ReadWriteTimeout = ProbeTimeout;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream body = response.GetResponseStream())
                {
                    byte[] buffer = new byte[4096];
                    int read;
                    while ((read = body.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        received += read;
                    }
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response == null)
                {
                    listener.OnFailure(new PushConnException("Push server " + info.PushServerUrl + " not reachable: " + ex.Message, ex));
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    listener.OnFailure(new PushUserException("Push server " + info.PushServerUrl + " refused user " + info.User + ": " + ex.Message, ex));
                }
                else
                {
                    listener.OnFailure(new PushServerException("Push server " + info.PushServerUrl + " answered with an error: " + ex.Message, ex));
                }
                return;
            }
            catch (Exception ex) when (ex is UriFormatException || ex is NotSupportedException || ex is IOException)
            {
                listener.OnFailure(new PushConnException("Push server " + info.PushServerUrl + " not reachable: " + ex.Message, ex));
                return;
            }

            lock (connectionLock)
            {
                connected = true;
            }
            listener.OnConnectionEstablished();
            listener.OnSessionStarted(info.Polling);
            listener.OnNewBytes(received);
        }

        /// <summary>
        /// Subscribes each item of the table on the open connection and returns one key per item.
        /// </summary>
        public SubscribedTableKey[] SubscribeItems(ExtendedTableInfo table, ITableListener listener)
        {
            lock (connectionLock)
            {
                if (!connected)
                {
                    throw new PushConnException("Not connected to a push server", null);
                }
                SubscribedTableKey[] keys = new SubscribedTableKey[table.Items.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    keys[i] = new SubscribedTableKey();
                    subscriptions[keys[i]] = new Subscription(table.Items[i], i + 1, listener);
                }
                return keys;
            }
        }

        /// <summary>
        /// Drops the given subscriptions and tells each table listener; keys that are no longer
        /// subscribed are passed over.
        /// </summary>
        public void UnsubscribeTables(SubscribedTableKey[] keys)
        {
            List<Subscription> removed = new List<Subscription>();
            lock (connectionLock)
            {
                foreach (SubscribedTableKey key in keys)
                {
                    Subscription subscription;
                    if (subscriptions.TryGetValue(key, out subscription))
                    {
                        subscriptions.Remove(key);
                        removed.Add(subscription);
                    }
                }
            }
            foreach (Subscription subscription in removed)
            {
                subscription.Listener.OnUnsubscr(subscription.ItemPosition, subscription.ItemName);
            }
        }

        /// <summary>
        /// Closes an open connection, dropping its subscriptions, and tells the connection
        /// listener.
        /// </summary>
        public void CloseConnection()
        {
            IConnectionListener listener;
            lock (connectionLock)
            {
                if (!connected)
                {
                    return;
                }
                connected = false;
                subscriptions.Clear();
                listener = connectionListener;
            }
            listener.OnClose();
        }

        private class Subscription
        {
            public Subscription(string itemName, int itemPosition, ITableListener listener)
            {
                ItemName = itemName;
                ItemPosition = itemPosition;
                Listener = listener;
            }

            public string ItemName { get; private set; }
            public int ItemPosition { get; private set; }
            public ITableListener Listener { get; private set; }
        }
    }
}
