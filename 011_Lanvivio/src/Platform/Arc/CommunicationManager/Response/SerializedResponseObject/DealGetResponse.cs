// Implementation for getting a deal for a given user

using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Root of the dealGetResponse document: a shared status element plus one deal element read
    /// into DealEntity.
    /// </summary>
    [XmlRootAttribute(ElementName = "dealGetResponse")]
    public class DealGetResponse
    {
        [XmlElement("status")]
        public status Status{get;set;}
        
        [XmlElement("deal")]
        public DealEntity deal { get; set; }
    }

    [System.Serializable]
    public class DealEntity
    {
        [XmlElement("dealId")]
        public string DealId { get; set; }

        [XmlElement("name")]
        public string DealName { get; set; }

        [XmlElement("stage")]
        public string Stage { get; set; }

        /// <summary>
        /// The deal's own status is plain text, unlike the root status, which uses the status type,
        /// so the two status elements are read differently.
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }

        [XmlElement("clientRelationshipRank")]
        public string ClientRelationshipRank { get; set; }

        [XmlElement("commitment")]
        public string Commitment { get; set; }

        [XmlElement("currency")]
        public string Currency { get; set; }

        [XmlElement("cusip")]
        public string Cusip { get; set; }

        [XmlElement("dealTeamRegion")]
        public string DealTeamRegion { get; set; }

        /// <summary>
        /// Flags, ranks and amounts such as isJbr, commitment and underwrittenValue are kept as raw
        /// strings, so no parse error can arise here and callers must convert them.
        /// </summary>
        [XmlElement("isJbr")]
        public string IsJbr { get; set; }

        [XmlElement("sector")]
        public string Sector { get; set; }

        [XmlElement("syndicationType")]
        public string SyndicationType { get; set; }

        [XmlElement("primaryBorrowerId")]
        public string PrimaryBorrowerId { get; set; }

        [XmlElement("primaryBorrowerName")]
        public string PrimaryBorrowerName { get; set; }

        /// <summary>
        /// titles wraps repeated title elements into a string array, and without that wrapper the
        /// array stays null.
        /// </summary>
        [XmlArray("titles")]
        [XmlArrayItem("title")]
        public string[] Titles { get; set; }

        [XmlElement("underwrittenValue")]
        public string UnderwrittenValue { get; set; }
        
        [XmlElement("arrangerId")]
        public string ArrangerId { get; set; }

        [XmlElement("lendingType")]
        public string LendingType { get; set; }

        /// <summary>
        /// The owner and both dates use shared types from the common serialize namespace, written
        /// with global:: so name lookup starts at the root namespace.
        /// </summary>
        [XmlElement("dealOwner")]
        public  global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DealOwner DealOwner { get; set; }

        /// <summary>
        /// arrangers and fees are wrapped lists, while internalArranger further down is a single
        /// element kept apart from ArrangerList.
        /// </summary>
        [XmlArray("arrangers")]
        [XmlArrayItem("arranger")]
        public Arranger[] ArrangerList { get; set; }

        [XmlArray("fees")]
        [XmlArrayItem("fee")]
        public  Fee[] FeeDetails { get; set; }
       
        /// <summary>
        /// The dates arrive as DealDate objects rather than DateTime, so no date conversion happens
        /// in this class.
        /// </summary>
        [XmlElement("proposedCloseDate")]
        public global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DealDate ProposedCloseDate { get; set; }
      
        [XmlElement("effectiveDate")]
        public global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DealDate EffectiveDate { get; set; }
        [XmlElement("externalId")]
        public string ExternalId { get; set; }
        [XmlElement("borrowerRegion")]
        public string BorrowerRegion { get; set; }

        [XmlElement("internalArranger")]
        public InternalArranger InternalArranger { get; set; }

    }
}
