/*
 * Serializable progress report for one processing stage: a stage name, an integer progress value,
 * an error message and a ProcessingStatus.
 */
using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class StageProgress
    {
        private string processStage;
        public string ProcessStage
        {
            get { return this.processStage; }
            set { this.processStage = value; }
        }
        /// <summary>
        /// No range is enforced here; the setter accepts any int, negatives included.
        /// </summary>
        private int progress;
        public int Progress
        {
            get { return this.progress; }
            set { this.progress = value; }
        }
        private string errorMessage;
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
        private ProcessingStatus status;
        public ProcessingStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
    }
}
