/*
 * Serializable action with no data beyond the object id forwarded to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionConvertIRMDocsToPDF : AbstractAction
    {
        public WorkspaceActionConvertIRMDocsToPDF(ObjectId id)
            : base(id)
        {
        }
    }
}
