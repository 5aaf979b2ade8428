/*
 * Carries the filters for a distribution search: a name, From/To ranges for creation, last-change
 * and processing dates, a status, a workspace and a display-all flag. They are stored as
 * serializable properties with no logic or validation.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.FileSplit
{
    [Serializable]
    public class SearchFilterCriteria
    {
        private string distributionName;
        /// <summary>
        /// The dates are non-nullable, so an unset bound reads as DateTime.MinValue rather than
        /// null. Nothing here checks that a From date falls before its To date.
        /// </summary>
        private DateTime creationDateTo;
        private DateTime creationDateFrom;
        private DateTime lastChangeDateTo;
        private DateTime lastChangeDateFrom;
        private DateTime processingDateTo;
        private DateTime processingDateFrom;
        /// <summary>
        /// This is also non-nullable: an unset status holds the enum's zero value, which cannot be
        /// told apart from that status chosen on purpose.
        /// </summary>
        private DistributionStatus status;
        private string workspaceId;
        /// <summary>
        /// This is the only field with an explicit default. A new criteria object starts with
        /// DisplayAll true, while the strings are null, the status is zero and the dates are
        /// DateTime.MinValue.
        /// </summary>
        private bool displayAll = true;

        public string DistributionName
        {
            get
            {
                return distributionName;
            }
            set
            {
                distributionName = value;
            }
        }

        public DateTime CreationDateTo
        {
            get
            {
                return creationDateTo;
            }
            set
            {
                creationDateTo = value;
            }
        }

        public DateTime CreationDateFrom
        {
            get
            {
                return creationDateFrom;
            }
            set
            {
                creationDateFrom = value;
            }
        }

        public DateTime LastChangeDateTo
        {
            get
            {
                return lastChangeDateTo;
            }
            set
            {
                lastChangeDateTo = value;
            }
        }

        public DateTime LastChangeDateFrom
        {
            get
            {
                return lastChangeDateFrom;
            }
            set
            {
                lastChangeDateFrom = value;
            }
        }

        public DateTime ProcessingDateTo
        {
            get
            {
                return processingDateTo;
            }
            set
            {
                processingDateTo = value;
            }
        }

        public DateTime ProcessingDateFrom
        {
            get
            {
                return processingDateFrom;
            }
            set
            {
                processingDateFrom = value;
            }
        }

        public DistributionStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        public bool DisplayAll
        {
            get { return displayAll; }
            set { displayAll = value; }
        }

    }
}
