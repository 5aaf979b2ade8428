/*
 * Reports a job's progress as a completion percentage and a status message. PercentCompleted is
 * not range-checked, so values outside 0 to 100 are stored as given.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class JobProgress
    {
        private int percentCompleted;
        public int PercentCompleted
        {
            get { return percentCompleted; }
            set { percentCompleted = value; }
        }

        private string statusMessage;
        public string StatusMessage
        {
            get { return statusMessage; }
            set { statusMessage = value; }
        }
    }
}
