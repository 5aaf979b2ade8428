/*
 * A serializable action carrying a document alert type, set through DocumentAlertType after
 * construction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetDocumentAlertSubjectMessage : AbstractAction
    {
        /// <summary>
        /// Holds the enum's default value until a caller sets DocumentAlertType.
        /// </summary>
        private DocumentAlertType documentAlertType;

        public WorkspaceActionGetDocumentAlertSubjectMessage(ObjectId id)
            : base(id)
        { }

        public DocumentAlertType DocumentAlertType
        {
            get { return documentAlertType; }
            set { documentAlertType = value; }
        }
    }
}
