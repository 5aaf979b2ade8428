/*
 * Orders create-document commands by their document's Size, so an ascending sort puts commands for
 * smaller documents first.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    public class SortCreateDocumentCommandsBySize : IComparer<SyncCreateDocumentCommand>
    {
        #region IComparer<SyncCreateDocumentCommand> Members

        public int Compare(SyncCreateDocumentCommand x, SyncCreateDocumentCommand y)
        {
            // Equal sizes compare as 0, and List.Sort is not stable, so commands of equal size may
            // come out in any order.
            return x.Document.Size.CompareTo(y.Document.Size);
        }

        #endregion
    }
}
