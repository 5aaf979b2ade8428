/*
 * A serializable action carrying one bulk job document entry as input; the entry stays null until
 * a caller sets DocumentEntry.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobActionDownloadSingleDocument : AbstractAction {
        private IBulkJobDocumentEntry documentEntry;

        public IBulkJobDocumentEntry DocumentEntry {
            get { return documentEntry; }

            set { documentEntry = value; }
        }

        public BulkJobActionDownloadSingleDocument(ObjectId id)
            : base(id) {
        }
    }
}
