/*
 * Serializable action that pairs an object id with an array of IBusinessObject references, exposed
 * as ReportObjs.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetDocCentricReport : AbstractAction
    {
        /// <summary>
        /// Private by default and null until set. The array is held by reference, not copied.
        /// </summary>
        IBusinessObject[] reportObjs;

        public WorkspaceActionGetDocCentricReport(ObjectId id)
            : base(id)
        {
        }

        public IBusinessObject[] ReportObjs
        {
            get { return reportObjs; }
            set { reportObjs = value; }
        }
    }
}
