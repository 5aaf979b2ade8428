using System;

using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    /// <summary>
    /// this will help to create commentary content
    /// </summary>
    [Serializable]
    public class CommentaryContent
    {
        // Deal id on which we have to post a commentary
        [XmlElement("dealId")]
        public string DealId { get; set; }

        // Commentary subject as string
        [XmlElement("subject")]
        public string Subject { get; set; }

        // Commentary comment as string
        [XmlElement("comment")]
        public string Comment { get; set; }

        // Tranchid on which we have to post a commentary
        [XmlElement("trancheId")]
        public string TrancheId { get; set; }

        // commentary aceess permission example JbrOnly, LenderOnly etc
        [XmlElement("commentaryLevelOfAccess")]
        public string Permission { get; set; }

        /// <summary>
        /// this will help to create commentary crm organization
        /// </summary>
        [XmlArray("crmOrganizations")]
        [XmlArrayItem("crmOrganization")]
        public CommentaryCrmOrganization[] CrmOrganizationDetails { get; set; }
    }

    /// <summary>
    /// this will help to create commentary organizations
    /// </summary>
    [Serializable]
    public class CommentaryCrmOrganization
    {
        // CrmOrganizationId 
        [XmlElement("orgId")]
        public string CrmOrganizationId { get; set; }

        // Crm organization contact id
        [XmlElement("memberId")]
        public string CRMContactID { get; set; }
    }

    #region CommentaryResponse
    /// <summary>
    /// get respone of comentaryId and version
    /// </summary>
    [Serializable]
    public class CommentaryResponse
    {
        /// <summary>
        /// The server returns the commentary id and version as strings. The version is read back
        /// here so later updates can send it again.
        /// </summary>
        [XmlElement("commentaryId")]
        public string CommentaryId { get; set; }

        /// <summary>
        /// An absent version element leaves this null, not empty.
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }
    }
    #endregion

}
