/*
 * Splits a list of copy-document commands into consecutive, order-preserving batches of at most a
 * given size.
 */
using System;
using System.Collections.Generic;

using Lanvivio;
using Lanvivio.DotNetClient_N2;
using Lanvivio.ExcelHelper;
using Lanvivio.Platform.API;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.RemotingInterface;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Utilities;
using Lanvivio.Utilities;

namespace Lanvivio.Platform
{
    /// <summary>
    /// Sync Job entity class
    /// </summary>
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// An empty command list yields an empty list of batches.
        /// </summary>
        private List<List<SyncCopyDocumentCommand>> SplitCopyDocumentList(List<SyncCopyDocumentCommand> commandList, int nSize = 50)
        {
            var parts = new List<List<SyncCopyDocumentCommand>>();

            for (var i = 0; i < commandList.Count; i += nSize)
            {
                // Math.Min trims the final batch to what remains, so 120 commands with nSize 50
                // give batches of 50, 50 and 20.
                parts.Add(commandList.GetRange(i, Math.Min(nSize, commandList.Count - i)));
            }

            return parts;
        }
    }
}
