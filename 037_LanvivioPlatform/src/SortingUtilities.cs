/*
 * Two comparers order create and update document commands by document size, smallest first when
 * used to sort.
 */
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    public class SortCreateDocumentCommandsBySize : IComparer<SyncCreateDocumentCommand>
    {
        public int Compare(SyncCreateDocumentCommand x, SyncCreateDocumentCommand y)
        {
            // Comparing a size of 10 with a size of 200 gives a negative result, which puts the
            // size-10 command first.
            return (x.Document.Size.CompareTo(y.Document.Size));
        }
    }

    public class SortUpdateDocumentCommandsBySize : IComparer<SyncUpdateDocumentCommand>
    {
        public int Compare(SyncUpdateDocumentCommand x, SyncUpdateDocumentCommand y)
        {
            // Applies the same size rule as for create commands, here to update commands.
            return (x.Document.Size.CompareTo(y.Document.Size));
        }
    }
    }
