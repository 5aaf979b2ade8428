/*
 * A serializable action carrying one folder object as input, set through FolderObject after
 * construction and null until then.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobEntryGetDocEntriesByFolder : AbstractAction {
        private IFolder folderObject;

        public IFolder FolderObject {
            get { return folderObject; }

            set { folderObject = value; }
        }

        public BulkJobEntryGetDocEntriesByFolder(ObjectId id)
            : base(id) {
        }
    }
}
