using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for documents that do not support protection. OnlyNew narrows the request.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetProtectionNonSupportedDocuments : AbstractAction
    {
        /// <summary>
        /// The OnlyNew flag
        /// </summary>
        private bool onlyNew;

        /// <summary>
        /// Gets or sets OnlyNew flag
        /// </summary>
        public bool OnlyNew
        {
            // False by default, so the request is not narrowed to new documents unless set.
            get { return onlyNew; }
            set { onlyNew = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetProtectionNonSupportedDocuments class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionGetProtectionNonSupportedDocuments(ObjectId id) : base(id)
        { }
    }
}
