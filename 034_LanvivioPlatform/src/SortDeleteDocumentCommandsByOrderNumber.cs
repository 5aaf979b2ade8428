/*
 * Orders delete-document commands by the order number their document reports, so an ascending sort
 * handles lower numbers first.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    public class SortDeleteDocumentCommandsByOrderNumber : IComparer<SyncDeleteDocumentCommand> 
    {
        #region IComparer<SyncDeleteDocumentCommand> Members

        public int Compare(SyncDeleteDocumentCommand x, SyncDeleteDocumentCommand y)
        {
            // The sign comes from CompareTo on the two order numbers: for example, 3 against 7 is
            // negative, so the command with 3 sorts earlier.
            return x.Document.getOrderNumber().CompareTo(y.Document.getOrderNumber());
        }

        #endregion
    }
}
