/*
 * Orders delete-folder commands by their folder's order number, so an ascending sort puts
 * lower-numbered folders first.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    public class SortDeleteFolderCommandsByOrderNumber : IComparer<SyncDeleteFolderCommand> 
    {
        #region IComparer<SyncDeleteFolderCommand> Members

        public int Compare(SyncDeleteFolderCommand x, SyncDeleteFolderCommand y)
        {
            // Folders with equal order numbers compare as 0, so a sort may leave them in either
            // order.
            return x.Folder.getOrderNumber().CompareTo(y.Folder.getOrderNumber());
        }

        #endregion
    }
}
