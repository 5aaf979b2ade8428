/*
 * Compares delete-folder commands by their folder's order number, so a sort places lower numbers
 * first.
 */
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    public class SortDeleteFolderCommandsByOrderNumber : IComparer<SyncDeleteFolderCommand>
    {
        public int Compare(SyncDeleteFolderCommand x, SyncDeleteFolderCommand y)
        {
            // Equal order numbers give zero, and the routine doing the sorting then decides which
            // comes first.
            return (x.Folder.getOrderNumber().CompareTo(y.Folder.getOrderNumber()));
        }

    }
}
