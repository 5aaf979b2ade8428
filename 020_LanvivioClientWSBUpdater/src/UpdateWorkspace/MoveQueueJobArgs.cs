/*
 * Event data naming a sync job and the queue position it should move to; UpdateWorkspacePresenter
 * handles it by passing NewPos to the job's ChangeSyncJobOrder when a user is logged in.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBUpdater.UpdateWorkspace
{
    public class MoveQueueJobArgs : EventArgs
    {
        ISyncJob m_job;
        /// <summary>
        /// Target position in the queue; no range check is made here.
        /// </summary>
        int m_newPos;
        
        public MoveQueueJobArgs(ISyncJob job, int newPos)
        {
            m_job = job;
            m_newPos = newPos;
        }

        public ISyncJob Job
        {
            get
            {
                return m_job;
            }
            set
            {
                m_job = value;
            }
        }

        public int NewPos
        {
            get
            {
                return m_newPos;
            }
            set
            {
                m_newPos = value;
            }
        }
    }
}
