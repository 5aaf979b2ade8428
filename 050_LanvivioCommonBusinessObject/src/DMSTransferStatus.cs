/*
 * Records the state of one transfer for a deal or deal group, with message type, status, error
 * text and version all kept as strings.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSTransferStatus
    {
        public string TransferStatusId { get; set; }

        public string DealId { get; set; }

        public string DealGroupId { get; set; }

        public string TransferMessageType { get; set; }

        public string TransferStatus { get; set; }

        public string Error { get; set; }

        public string Version { get; set; }
    }
}
