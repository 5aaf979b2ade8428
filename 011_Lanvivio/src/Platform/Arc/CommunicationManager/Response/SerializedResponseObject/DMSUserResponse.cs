/*
 * Maps a dmsUserListResponse root element with XmlSerializer into a status and a list of DMS
 * users, and declares shapes for paging, creator names and creation time. Users come through two
 * levels: the dmsUsers element becomes a DmsUsers object, whose DmsUser array holds one entry per
 * repeated dmsUser child.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Contains deserialization methods for response root node
    /// </summary>
    [XmlRoot("dmsUserListResponse")]
    public class DMSUserResponse
    {

        #region Public Properties

        /// <summary>
        /// Gets or sets the status node.
        /// </summary>
        /// <value>The status.</value>
        [XmlElement("status")]
        public status Status
        {
            get;
            set;
        }


        [XmlElement("dmsUsers")]
        public DmsUsers DmsUsers
        {
            get;
            set;
        }

        #endregion Public Properties

    }


    /// <summary>
    /// Paging values are int, so an absent element reads as 0 and a non-numeric one makes
    /// deserialization fail.
    /// </summary>
    [Serializable]
    public class PagingContext
    {

        [XmlElement("itemsPerPage")]
        public int ItemsPerPage
        {
            get;
            set;
        }


        [XmlElement("startIndex")]
        public int StartIndex
        {
            get;
            set;
        }


        [XmlElement("totalResults")]
        public int TotalResults
        {
            get;
            set;
        }

    }


    [Serializable]
    public class CreatedBy
    {

        [XmlElement("firstName")]
        public string FirstName
        {
            get;
            set;
        }


        [XmlElement("firstNameSort")]
        public string FirstNameSort
        {
            get;
            set;
        }


        [XmlElement("lastName")]
        public string LastName
        {
            get;
            set;
        }


        [XmlElement("lastNameSort")]
        public string LastNameSort
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Milliseconds stays a string, so converting it to a number or time is left to the caller.
    /// </summary>
    [Serializable]
    public class CreatedOn
    {

        [XmlElement("milliseconds")]
        public string Milliseconds
        {
            get;
            set;
        }

    }


    /// <summary>
    /// With XmlElement on the array there is no further wrapper: each dmsUser element directly
    /// inside dmsUsers adds one entry.
    /// </summary>
    [Serializable]
    public class DmsUsers
    {

        [XmlElement("dmsUser")]
        public DmsUser[] DmsUser
        {
            get;
            set;
        }
    }
}
