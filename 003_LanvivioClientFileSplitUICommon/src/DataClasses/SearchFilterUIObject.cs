/*
 * Carries search criteria for distributions: a name, a status, a workspace id and From/To pairs
 * for creation, last-change and processing dates. It is a plain holder: properties store values
 * with no checks or notifications, and nothing compares a From date with its To date.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class SearchFilterUIObject : IUIObject
    {
        /// <summary>
        /// Starts true, while the other fields start at their defaults: null strings,
        /// DateTime.MinValue dates and the zero value of DistributionStatus.
        /// </summary>
        private bool displayAll = true;
        private string distributionName;
        private DateTime creationDateTo;
        private DateTime creationDateFrom;
        private DateTime lastChangeDateTo;
        private DateTime lastChangeDateFrom;
        private DateTime processingDateTo;
        private DateTime processingDateFrom;
        private DistributionStatus status;
        private string workspaceId;

        public bool DisplayAll
        {
            get { return displayAll; }
            set { displayAll = value; }
        }
        public string DistributionName
        {
            get { return distributionName; }
            set { distributionName = value; }
        }
        public DateTime CreationDateTo
        {
            get { return creationDateTo; }
            set { creationDateTo = value; }
        }
        public DateTime CreationDateFrom
        {
            get { return creationDateFrom; }
            set { creationDateFrom = value; }
        }
        public DateTime LastChangeDateTo
        {
            get { return lastChangeDateTo; }
            set { lastChangeDateTo = value; }
        }
        public DateTime LastChangeDateFrom
        {
            get { return lastChangeDateFrom; }
            set { lastChangeDateFrom = value; }
        }
        public DateTime ProcessingDateTo
        {
            get { return processingDateTo; }
            set { processingDateTo = value; }
        }
        public DateTime ProcessingDateFrom
        {
            get { return processingDateFrom; }
            set { processingDateFrom = value; }
        }
        public DistributionStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// The property is named WorkspaceID, with a capital D, while its field is workspaceId;
        /// bindings and callers use the property name.
        /// </summary>
        public string WorkspaceID
        {
          get { return workspaceId; }
          set { workspaceId = value; }
        }
    }
}
