/*
 * Holds a document's path before and after an internal rename in a serializable action; the id
 * goes to the base action, and the class adds no logic of its own.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action

{
    [Serializable]
    public class DocumentActionInternalRename : AbstractAction
    {
        public DocumentActionInternalRename(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Both paths start empty, so an unset one reads as "" rather than null.
        /// </summary>
        private string originalPath = string.Empty;
        public string OriginalPath
        {
            get
            {
                return originalPath;
            }
            set
            {
                originalPath = value;
            }
        }
        private string renamedDocumentPath = string.Empty;
        public string RenamedDocumentPath
        {
            get
            {
                return renamedDocumentPath;
            }
            set
            {
                renamedDocumentPath = value;
            }
        }
    }
}
