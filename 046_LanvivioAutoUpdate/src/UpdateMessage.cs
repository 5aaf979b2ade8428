/*
 * Describes the auto-updater XML document for XmlSerializer: an AutoUpdater root holding a
 * PreviousVersionExpiry string and a Messages element with two arrays of locale-tagged texts, one
 * for warnings and one for forced updates. The classes are plain property holders with no
 * validation, and the enum reduces its seven names to two underlying values.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Lanvivio.AutoUpdate
{
    [Serializable]
    [XmlRoot("AutoUpdater")]
    public class UpdateMessage
    {
        string previousVersionExpiry;
        Messages messages;

        /// <summary>
        /// Kept as raw text, so any date format in the XML is neither parsed nor checked here.
        /// </summary>
        [XmlElement("PreviousVersionExpiry")]
        public string PreviousVersionExpiry
        {
            get { return previousVersionExpiry; }
            set { previousVersionExpiry = value; }
        }

        [XmlElement("Messages")]
        public Messages Messages
        {
            get { return messages; }
            set { messages = value; }
        }
    }    

    [Serializable]
    public class Messages
    {
        MessageInfo[] warningMessageInfo;
        MessageInfo[] forceMessageInfo;

        public Messages()
        {
        }

        /// <summary>
        /// Maps to WarningMessage containing Message children; if the element is absent the array
        /// stays null rather than empty.
        /// </summary>
        [XmlArray("WarningMessage")]
        [XmlArrayItem("Message")]
        public MessageInfo[] WarningMessageInfos
        {
            get { return warningMessageInfo; }
            set { warningMessageInfo = value; }
        }

        [XmlArray("ForceUpdateMessage")]
        [XmlArrayItem("Message")]
        public MessageInfo[] ForceMessageInfos
        {
            get { return forceMessageInfo; }
            set { forceMessageInfo = value; }
        }
    }

    [Serializable]
    public class MessageInfo
    {
        string message;
        string locale;

        public MessageInfo()
        {
        }

        /// <summary>
        /// The element's inner text fills Message while its Locale attribute fills Locale, e.g. a
        /// Message element with Locale "en" and body "Please update" gives those two values.
        /// </summary>
        [XmlText]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        [XmlAttribute("Locale")]
        public string Locale
        {
            get { return locale; }
            set { locale = value; }
        }
    }

    public enum UpdateMessageType
    {
        ForceUpdate,
        Warning,
        /// <summary>
        /// Aliases share values: Error equals ForceUpdate (0) and the rest equal Warning (1), so a
        /// stored value cannot tell which alias was meant.
        /// </summary>
        Error = ForceUpdate,
        LastSupportedVersion = Warning,
        OldVersionNotSupportAnymore = Warning,
        Update = Warning,
        UpdateRequired = Warning
    }
}
