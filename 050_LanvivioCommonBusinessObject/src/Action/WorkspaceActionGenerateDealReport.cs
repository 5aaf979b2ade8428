/*
 * A serializable action carrying a process name string, set through ProcessName after construction
 * and null until then.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGenerateDealReport : AbstractAction
    {
        private string processName;

        public string ProcessName
        {
            get { return processName; }
            set { processName = value; }
        }

        public WorkspaceActionGenerateDealReport(ObjectId id)
            : base(id)
        { }
    }
}
