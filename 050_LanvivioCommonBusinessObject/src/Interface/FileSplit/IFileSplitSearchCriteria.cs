/*
 * Declares the settable filter values that a consumer fills in to search distributions: a name,
 * creation, last-change and processing date bounds, a status and a workspace id.
 */
using System;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Business object that allows the consumer to search distributions on certain filters
    /// </summary>
    public interface IFileSplitSearchCriteria : IFileSplitBusinessObject, IBusinessObject
    {
        bool DisplayAll { get; set; }

        string DistributionName
        {
            get;
            set;
        }

        /// <summary>
        /// Each From and To bound is a non-nullable DateTime, so a bound that is never set holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        DateTime CreationDateTo
        {
            get;
            set;
        }

        DateTime CreationDateFrom
        {
            get;
            set;
        }

        DateTime LastChangeDateTo
        {
            get;
            set;
        }

        DateTime LastChangeDateFrom
        {
            get;
            set;
        }

        DateTime ProcessingDateTo
        {
            get;
            set;
        }

        DateTime ProcessingDateFrom
        {
            get;
            set;
        }

        /// <summary>
        /// Status holds a single DistributionStatus value, so one criteria object carries one
        /// status rather than a set of them.
        /// </summary>
        DistributionStatus Status
        {
            get;
            set;
        }

        string WorkspaceId { get; set; }
    }
}
