/*
 * Carries one download notification: the document name, the number still queued, a percentage, and
 * at the end either a path to open or error details.
 */
using System;
using System.Windows;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public class DownloadManagerEventArgs : EventArgs
    {
        public string CurrentDocument { get; set; }
        public int PendingDocuments { get; set; }
        public bool ShowOpenLink { get; set; }
        public int Percentage { get; set; }
        public bool OpenDocument { get; set; }
        public string DocumentDownloadPath { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
