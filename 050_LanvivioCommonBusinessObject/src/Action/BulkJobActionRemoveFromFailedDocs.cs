/*
 * A serializable action carrying an array of bulk job document entries; the array reference is
 * kept as given, so its elements stay shared with the caller.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobActionRemoveFromFailedDocs : AbstractAction {
        private IBulkJobDocumentEntry[] documentEntries;

        public IBulkJobDocumentEntry[] DocumentEntries {
            get { return documentEntries; }

            set { documentEntries = value; }
        }

        public BulkJobActionRemoveFromFailedDocs(ObjectId id)
            : base(id) {
        }
    }
}
