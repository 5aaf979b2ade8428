/*
 * Maps a tempSessionTokenGetResponse root with XmlSerializer. The token text is nested two levels
 * deep. The xmlTempSessionToken element becomes a TempSessionToken object, and its
 * tempSessionToken child fills SessionToken. Callers therefore read
 * response.TempSessionToken.SessionToken after checking that the outer object is not null.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Contains deserialization methods for response root node
    /// </summary>
    [XmlRoot(ElementName = "tempSessionTokenGetResponse")]
    public class TempSessionTokenGetResponse
    {
        #region Private Members

        /// <summary>
        /// Both fields stay null when their elements are absent, and this class does not tie
        /// reading the token to the status value.
        /// </summary>
        private status m_status;
        private TempSessionToken tempSessionToken;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the status node.
        /// </summary>
        /// <value>The status.</value>
        [XmlElement("status")]
        public status Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }

        /// <summary>
        /// Gets or sets the temp session token node.
        /// </summary>
        /// <value>The temp session token.</value>
        [XmlElement("xmlTempSessionToken")]
        public TempSessionToken TempSessionToken
        {
            get
            {
                return tempSessionToken;
            }
            set
            {
                tempSessionToken = value;
            }
        }

        #endregion Public Properties

    }
    [Serializable]
    public class TempSessionToken
    {
         /// <summary>
         /// Shares a name with the outer class's field but belongs only to this class; the
         /// SessionToken setter fills it from the tempSessionToken element.
         /// </summary>
         private string tempSessionToken;
        [XmlElement("tempSessionToken")]
        public string SessionToken
        {
            get
            {
                return tempSessionToken;
            }
            set
            {
                tempSessionToken = value;
            }
        }
    }
}
