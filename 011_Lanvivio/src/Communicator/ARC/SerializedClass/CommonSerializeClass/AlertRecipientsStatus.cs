using System;

using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    #region Alertstatus (alertstatus class to get the email_id, alert_failure_subcode and alertstatus

    /// <summary>
    /// Carries the per-recipient delivery outcome for one alert. All values are kept as strings
    /// exactly as received, so nothing here checks that the status or subcode is a known value.
    /// </summary>
    [Serializable]
    public class AlertRecipientsStatus
    {
        /// <summary>
        /// User email id for which we got the alert failure subcode
        /// </summary>
        [XmlElement("alertRecipientEmailId")]
        public string AlertRecipientEmailId { get; set; }

        /// <summary>
        /// Alert Failure subcode
        /// </summary>
        [XmlElement("subCode")]
        public string AlertFailureSubCode { get; set; }

        /// <summary>
        /// Alert status
        /// </summary>
        [XmlElement("alertStatus")]
        public string AlertStatus { get; set; }

        /// <summary>
        /// Alert sentdate
        /// </summary>
        [XmlElement("alertSentDate")]
        public AlertSentDate AlertSentDate { get; set; }
    }

    /// <summary>
    /// The send time arrives wrapped in a "milliseconds" child element, not as a bare value. The
    /// count is kept as text, so callers must parse it themselves and handle a missing or empty
    /// element.
    /// </summary>
    [Serializable]
    public class AlertSentDate
    {
        /// <summary>
        /// Milliseconds of alertsentdate 
        /// </summary>
        [XmlElement("milliseconds")]
        public string MilliSeconds { get; set; }
    }
    #endregion
}
