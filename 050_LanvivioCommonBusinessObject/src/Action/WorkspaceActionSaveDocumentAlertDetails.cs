/*
 * A serializable action carrying a workspace document alert wrapper from the AlertText namespace
 * as its single input.
 */
using System;

using Lanvivio.Common.BusinessObject.AlertText;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSaveDocumentAlertDetails : AbstractAction
    {
        /// <summary>
        /// Kept by reference and null until set, so the handler sees any changes made to the
        /// wrapper after assignment.
        /// </summary>
        private WorkspaceDocumentAlertWrapper documentAlertWrapper;

        public WorkspaceActionSaveDocumentAlertDetails(ObjectId id)
            : base(id)
        { }

        public WorkspaceDocumentAlertWrapper DocumentAlertWrapper
        {
            get { return documentAlertWrapper; }
            set { documentAlertWrapper = value; }
        }
    }
}
