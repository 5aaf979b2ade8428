using System;

namespace Lanvivio.Platform.Alert
{
    /// <summary>
    /// Alert state of one document for one recipient, or the failure returned for the request.
    /// </summary>
    [Serializable]
    public class DocumentAlertStatus
    {
        public string DocumentId { get; set; }

        public string AlertRecipientEmailId { get; set; }

        public string AlertStatus { get; set; }

        public string AlertFailureSubCode { get; set; }

        public DateTime? AlertSentDate { get; set; }

        public string Code { get; set; }

        public string SubCode { get; set; }

        public string Message { get; set; }

        public string ErrorCode { get; set; }

        public string WsbErrorCode { get; set; }
    }
}
