using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform for Get Docs For Document access Report
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetDocsForDocAccessReport : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetDocsForDocAccessReport class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetDocsForDocAccessReport(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// The objects to collect documents from for the report.
        /// </summary>
        private IBusinessObject [] reportObjs;
        public IBusinessObject [] ReportObjs
        {
            set { reportObjs = value; }
            get { return reportObjs; }
        }
    }
}
