/*
 * XML-serializable payload for an alert about one or more documents: subject, note, flags for a
 * modified subject, a modified note and a default note, the alert and event types, the document
 * ids and the recipients. The flags are strings, so their text passes through unchanged and is
 * never parsed into booleans.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

[Serializable]
public class documentAlerts
{
    string subject;
    string note;
    string documentAlertEventType;
    string[] documentIds;
    CommonSerializeClass.alertRecipient[] alertRecipient;
    string isSubjectModified;
    string isNoteModified;
    string alertType;
    string isDefaultNote;

    [XmlElement("subject")]
    public string Subject { get { return subject; } set { subject = value; } }

    [XmlElement("note")]
    public string Note { get { return note; } set { note = value; } }

    [XmlElement("isDefaultNote")]
    public string IsDefaultNote { get { return isDefaultNote; } set { isDefaultNote = value; } }

    [XmlElement("isSubjectModified")]
    public string IsSubjectModified {get { return isSubjectModified; } set { isSubjectModified = value; } }

    [XmlElement("isNoteModified")]
    public string IsNoteModified { get { return isNoteModified; } set { isNoteModified = value; } }

    [XmlElement("alertType")]
    public string AlertType { get { return alertType; } set { alertType = value; } }

    [XmlElement("documentAlertEventType")]
    public string DocumentAlertEventType { get { return documentAlertEventType; } set { documentAlertEventType = value; } }

    /// <summary>
    /// Serialized as a "documentIds" element that wraps one "id" element per entry; a null array
    /// leaves the element out.
    /// </summary>
    [XmlArray("documentIds")]
    [XmlArrayItem("id")]
    public string[] DocumentIds { get { return documentIds; } set { documentIds = value; } }

    /// <summary>
    /// Each recipient becomes an "alertRecipient" element inside an "alertRecipients" wrapper.
    /// </summary>
    [XmlArray("alertRecipients")]
    [XmlArrayItem("alertRecipient")]
    public CommonSerializeClass.alertRecipient[] AlertRecipient { get { return alertRecipient; } set { alertRecipient = value; } }

}
