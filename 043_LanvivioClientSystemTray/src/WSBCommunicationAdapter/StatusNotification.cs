using System;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;

namespace WSBCommunicationAdapter
{
    /// <summary>
    /// Watches the status of all the user's sync jobs on a background thread and raises
    /// CommonData.SyncJobComplete once for each job that is seen to reach a final status, on the
    /// thread that started the watch. It also raises CommonData.NetworkStatusChange when the user's
    /// network status is first seen and whenever it changes.
    /// </summary>
    public class StatusNotification
    {
        private const int PollInterval = 1000;

        private static StatusNotification s_instance;
        private static readonly object s_lock = new object();

        private readonly ManualResetEvent m_stop = new ManualResetEvent(false);
        private readonly Dictionary<long, SyncJobStatus> m_lastStatus = new Dictionary<long, SyncJobStatus>();
        private NetWorkStatus? m_lastNetworkStatus;
        private readonly Thread m_thread;
        private readonly SynchronizationContext m_context;

        /// <summary>
        /// Returns the running instance, and starts a new one when none runs.
        /// </summary>
        public static StatusNotification Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null)
                {
                    s_instance = new StatusNotification();
                }
                return s_instance;
            }
        }

        private StatusNotification()
        {
            m_context = SynchronizationContext.Current;
            m_thread = new Thread(WatchJobs);
            m_thread.IsBackground = true;
            m_thread.Name = "StatusNotification";
            m_thread.Start();
        }

        /// <summary>
        /// Stops the watching thread; the next Instance call starts a new one.
        /// </summary>
        public void Close()
        {
            lock (s_lock)
            {
                if (s_instance == this)
                {
                    s_instance = null;
                }
            }
            m_stop.Set();
        }

        private static bool IsFinished(SyncJobStatus status)
        {
            return status == SyncJobStatus.Completed || status == SyncJobStatus.Failed ||
                status == SyncJobStatus.PartiallyCompleted || status == SyncJobStatus.Cancelled;
        }

        private void RaiseJobComplete(ISyncJob job)
        {
            Raise(() => CommonData.Instance().RaiseSyncJobComplete(this, new JobSelectArgs(job)));
        }

        private void Raise(Action raise)
        {
            if (m_context != null)
            {
                m_context.Post(state => raise(), null);
            }
            else
            {
                raise();
            }
        }

        private void WatchJobs()
        {
            while (!m_stop.WaitOne(PollInterval))
            {
                try
                {
                    IUser user = (AbstractController.m_instance != null) ? AbstractController.m_instance.User : null;
                    if (user == null)
                    {
                        continue;
                    }
                    if (m_lastNetworkStatus != user.NetWorkStatus)
                    {
                        m_lastNetworkStatus = user.NetWorkStatus;
                        Raise(() => CommonData.Instance().RaiseNetworkStatusChange(this, new NetStatusChangeArg(user)));
                    }
                    ISyncJob[] jobs = user.getSyncJobProxyList();
                    if (jobs == null)
                    {
                        continue;
                    }
                    foreach (ISyncJob job in jobs)
                    {
                        if (job == null)
                        {
                            continue;
                        }
                        SyncJobStatus status = (SyncJobStatus)job.DisplayStatus;
                        SyncJobStatus lastStatus;
                        bool known = m_lastStatus.TryGetValue(job.Id.Index, out lastStatus);
                        m_lastStatus[job.Id.Index] = status;

                        // Jobs already finished when first seen are not reported.
                        if (known && IsFinished(status) && !IsFinished(lastStatus) && !m_stop.WaitOne(0))
                        {
                            RaiseJobComplete(job);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }
            }
        }
    }
}
