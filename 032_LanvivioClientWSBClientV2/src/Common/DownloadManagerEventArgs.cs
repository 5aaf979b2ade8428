/*
 * Carries one download progress report raised by DownloadDocumentManager.
 */
using System;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public class DownloadManagerEventArgs : EventArgs
    {

        public string CurrentDocument { get; set; }

        public int PendingDocuments { get; set; }

        public bool ShowOpenLink { get; set; }

        /// <summary>
        /// Set to 0 when a download starts and to 100 when it finishes or fails.
        /// </summary>
        public int Percentage { get; set; }

        public bool OpenDocument { get; set; }

        public string DocumentDownloadPath { get; set; }

        public string ErrorCode { get; set; }

    }
}
