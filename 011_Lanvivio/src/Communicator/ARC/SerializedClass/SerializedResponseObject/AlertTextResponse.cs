/*
 * Maps an alertTextResponse XML reply onto a status element and an alertText element, which holds
 * a custom subject, a custom note and a default-note flag kept as text. The constructors create
 * both child objects up front and set every AlertText string to empty. XmlSerializer runs the
 * parameterless constructor before reading elements, so any element missing from the XML keeps
 * these defaults instead of reading back as null.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region DocAlert
    [XmlRoot("alertTextResponse")]
    public class AlertTextResponse
    {
        private status m_status;
        private AlertText alertText;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Pre-creating Status and
        /// AlertText lets callers read their members without a null check unless someone later
        /// assigns null.
        /// </summary>
        public AlertTextResponse()
        {
            m_status = new status();
            alertText = new AlertText();
        }

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlElement("alertText")]
        public AlertText AlertText
        {
            get { return alertText; }
            set { alertText = value; }
        }
    }

    [Serializable()]
    public class AlertText
    {
        public AlertText()
        {
            customNote = string.Empty;
            customSubject = string.Empty;
            isDefaultNote = string.Empty;
        }

        #region Property
        private string customSubject;
        [XmlElement("customSubject")]
        public string CustomSubject
        {
            get { return customSubject; }
            set { customSubject = value; }
        }

        private string customNote;
        [XmlElement("customNote")]
        public string CustomNote
        {
            get { return customNote; }
            set { customNote = value; }
        }

        /// <summary>
        /// The flag is a string, not a bool, so it carries whatever text the element held and
        /// callers must compare it as text.
        /// </summary>
        private string isDefaultNote;
        [XmlElement("isDefaultNote")]
        public string IsDefaultNote
        {
            get { return isDefaultNote; }
            set { isDefaultNote = value; }
        }
        #endregion
    }
    #endregion
}
