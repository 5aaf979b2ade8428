/*
 * Compares delete-document commands by their document's order number, so a sort places lower
 * numbers first.
 */
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    public class SortDeleteDocumentCommandsByOrderNumber : IComparer<SyncDeleteDocumentCommand>
    {
        public int Compare(SyncDeleteDocumentCommand x, SyncDeleteDocumentCommand y)
        {
            // Equal order numbers compare as zero, which leaves their relative order to the
            // sorting routine.
            return (x.Document.getOrderNumber().CompareTo(y.Document.getOrderNumber()));   
        }

    }
}
