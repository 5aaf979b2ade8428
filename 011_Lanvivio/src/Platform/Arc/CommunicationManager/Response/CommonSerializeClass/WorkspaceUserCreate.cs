/*
 * Holds the details of a user for a workspace, read and written through XmlSerializer;
 * CourierAccount reuses it as its <owner>. The first group of properties maps to explicit element
 * names. The later group has no attributes, so XmlSerializer names their elements after the
 * properties themselves; for example, functionalArea becomes <functionalArea>. Every value is a
 * string that starts null, so any left unset is omitted from the written XML.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class WorkspaceUserCreate
    {
        #region Declaration

        /// <summary>
        /// These private fields back only the attributed properties; the later auto-properties keep
        /// their own hidden storage.
        /// </summary>
        private string _domain;
        private string _email;
        private string _firstname;
        private string _lastname;
        private string _org;
        private string _phone;
        private string _userid;
        /// <summary>
        /// Kept as text rather than a bool, so whatever flag value the XML holds passes through
        /// unchanged.
        /// </summary>
        private string _doNotSendAlert;

        #endregion

        /// <summary>
        /// Gets or sets DoNotSendAlert
        /// </summary>
        [XmlElementAttribute("doNotSendAlert")]
        public string doNotSendAlert
        {
            get { return _doNotSendAlert; }
            set { _doNotSendAlert = value; }
        }

        /// <summary>
        /// Gets or sets Domain
        /// </summary>
        [XmlElementAttribute("domain")]
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        /// <summary>
        /// Gets or sets Email
        /// </summary>
        [XmlElementAttribute("email")]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Gets or sets FirstName
        /// </summary>
        [XmlElementAttribute("firstName")]
        public string FirstName
        {
            get { return _firstname; }
            set { _firstname = value; }
        }

        /// <summary>
        /// Gets or sets LastName
        /// </summary>
        [XmlElementAttribute("lastName")]
        public string LastName
        {
            get { return _lastname; }
            set { _lastname = value; }
        }

        /// <summary>
        /// Gets or sets Organization
        /// </summary>
        [XmlElementAttribute("organization")]
        public string Organization
        {
            get { return _org; }
            set { _org = value; }
        }

        /// <summary>
        /// Gets or sets Phone
        /// </summary>
        [XmlElementAttribute("phone")]
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        /// <summary>
        /// Gets or sets UserID
        /// </summary>
        [XmlElementAttribute("userId")]
        public string UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }

        #region Declarations

        /// <summary>
        /// These property names are the element names on the wire. Renaming one changes the XML it
        /// reads and writes, unlike the attributed properties above.
        /// </summary>
        public string functionalArea { get; set; }

        public string title { get; set; }

        public string address1 { get; set; }

        public string address2 { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        public string postalCode { get; set; }

        public string country { get; set; }

        public string status { get; set; }

        public string keyContact { get; set; }

        public string mobilePhone { get; set; }

        public string fax { get; set; }

        #endregion
    }
}
