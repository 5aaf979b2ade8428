/*
 * Event data carrying one ISyncJob. The job is given to the constructor and exposed read-only
 * through SelectedJob; it may be null, as nothing checks it.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Client.BaseUI
{
    public class JobSelectArgs : System.EventArgs
    {
        private ISyncJob m_selectedJob = null;

        public ISyncJob SelectedJob
        {
            get
            {
                return this.m_selectedJob;
            }
        }

        public JobSelectArgs(ISyncJob selectedJob)
        {
            this.m_selectedJob = selectedJob;
        }
    }
}
