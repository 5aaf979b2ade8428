// Stands in for the Aspera FASP transfer manager (Aspera.Transfer.FaspManager); no FASP engine runs here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Aspera.Transfer
{
    /// <summary>
    /// Process-wide manager of transfer sessions. No FASP engine exists on this system, so each
    /// session it starts fails: the registered listener gets TRANSFER_ERR with the session in the
    /// Failed state, from a worker thread as the engine would send it, and no file is sent.
    /// </summary>
    public class FaspManager
    {
        private static readonly FaspManager instance = new FaspManager();

        private readonly object sessionLock = new object();
        private readonly Dictionary<string, SessionStats> sessions = new Dictionary<string, SessionStats>();
        private readonly Dictionary<string, FileTransferListener> listeners = new Dictionary<string, FileTransferListener>();
        private readonly TraceSource traceSource = new TraceSource("Aspera.Transfer");

        private FaspManager()
        {
        }

        public static FaspManager getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Registers the job and its listener and returns the session id. The session fails at
        /// once because there is no engine to carry it.
        /// </summary>
        public string startTransfer(JobOrder order, FileTransferListener listener)
        {
            string sessionId = Guid.NewGuid().ToString();
            SessionStats stats = new SessionStats(SessionState.Failed);
            lock (sessionLock)
            {
                sessions[sessionId] = stats;
                listeners[sessionId] = listener;
            }
            traceSource.TraceEvent(TraceEventType.Error, 0, "Session {0} to {1}@{2} at {3} Kbps failed: no FASP engine on this system",
                sessionId, order.Destination.UserName, order.Destination.Host, order.Parameters.targetRateKbps);
            ThreadPool.QueueUserWorkItem(delegate { raiseEvent(sessionId, TransferEvent.TRANSFER_ERR, stats); });
            return sessionId;
        }

        /// <summary>
        /// Adds a file to a running session. A session that is not running cannot take files.
        /// </summary>
        public void addSource(string sessionId, string sourcePath, string destinationPath)
        {
            SessionStats stats = getKnownSession(sessionId);
            if (stats.State != SessionState.Running)
            {
                throw new InvalidOperationException("Session " + sessionId + " is not running (" + stats.State + "); " + sourcePath + " was not added");
            }
        }

        public SessionStats getSessionStats(string sessionId)
        {
            lock (sessionLock)
            {
                SessionStats stats;
                return sessions.TryGetValue(sessionId, out stats) ? stats : null;
            }
        }

        public ICollection getSessionIDList()
        {
            lock (sessionLock)
            {
                return new ArrayList(sessions.Keys);
            }
        }

        /// <summary>
        /// Ends the session and drops its listener.
        /// </summary>
        public void stopTransfer(string sessionId)
        {
            getKnownSession(sessionId);
            lock (sessionLock)
            {
                sessions.Remove(sessionId);
                listeners.Remove(sessionId);
            }
            traceSource.TraceEvent(TraceEventType.Information, 0, "Session {0} stopped", sessionId);
        }

        /// <summary>
        /// Stops sending events to the listener, for every session it was registered with.
        /// </summary>
        public void removeListener(FileTransferListener listener)
        {
            lock (sessionLock)
            {
                List<string> registered = new List<string>();
                foreach (KeyValuePair<string, FileTransferListener> entry in listeners)
                {
                    if (entry.Value == listener)
                    {
                        registered.Add(entry.Key);
                    }
                }
                foreach (string sessionId in registered)
                {
                    listeners.Remove(sessionId);
                }
            }
        }

        /// <summary>
        /// True while a session is running; none can run without the engine.
        /// </summary>
        public bool isRunning()
        {
            lock (sessionLock)
            {
                foreach (SessionStats stats in sessions.Values)
                {
                    if (stats.State == SessionState.Running)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public TraceSource getTraceSource()
        {
            return traceSource;
        }

        private SessionStats getKnownSession(string sessionId)
        {
            SessionStats stats = getSessionStats(sessionId);
            if (stats == null)
            {
                throw new ArgumentException("Unknown transfer session: " + sessionId);
            }
            return stats;
        }

        private void raiseEvent(string sessionId, TransferEvent transferEvent, SessionStats stats)
        {
            FileTransferListener listener;
            lock (sessionLock)
            {
                listeners.TryGetValue(sessionId, out listener);
            }
            if (listener != null)
            {
                listener.fileSessionEvent(transferEvent, stats, null);
            }
        }
    }
}
