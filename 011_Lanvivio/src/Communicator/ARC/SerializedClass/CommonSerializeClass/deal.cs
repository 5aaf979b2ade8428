using System;

using System.Xml.Serialization;


namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    /// <summary>
    /// Arranger shape that includes a JBR permission type. Its titles list serializes as a "titles"
    /// wrapper with one "title" child per entry. A null array writes no wrapper at all, while an
    /// empty array writes an empty wrapper.
    /// </summary>
    [Serializable]
    public class InternalArranger
    {
        // security Role Permission array
        [XmlArray("titles")]
        [XmlArrayItem("title")]
        public string[] Titles { get; set; }

        /// <summary>
        /// Underwritten value
        /// </summary>
        [XmlElement("underwrittenValue")]
        public string UnderwrittenValue { get; set; }

        /// <summary>
        /// Arranger id
        /// </summary>
        [XmlElement("arrangerId")]
        public string ArrangerId { get; set; }

        /// <summary>
        /// JBR permission type.
        /// Example - PrimaryJBR, Co-Lead, SyndicationManager, JointLender etc.
        /// </summary>
        [XmlElement("jbrPermissionType")]
        public string JbrPermissionType { get; set; }

        /// <summary>
        /// crm organization Id.
        /// </summary>
        [XmlElement("organizationId")]
        public string OrganizationId { get; set; }

        /// <summary>
        /// organization Name.
        /// </summary>
        [XmlElement("organizationName")]
        public string OrganizationName { get; set; }
    }

    /// <summary>
    /// Maps the "id" and "email" elements of a global user record. The property names differ from
    /// the element names, so renaming a property does not change the XML, but changing an attribute
    /// string does.
    /// </summary>
    [Serializable]
    public class GudUserResponse
    {
        /// <summary>
        /// Global User Id 
        /// </summary>
        [XmlElement("id")]
        public string GudUserId { get; set; }

        /// <summary>
        /// Global User emailId 
        /// </summary>
        [XmlElement("email")]
        public string EmailId { get; set; }
    }

    /// <summary>
    /// Allocations for one tranche. When there is no "investorAllocations" wrapper, the array stays
    /// null rather than becoming empty, so callers must check for null before iterating.
    /// </summary>
    [Serializable]
    public class TrancheAllocationResponse
    {
        /// <summary>
        /// The tranche id is kept as a string, unlike DealResponse.DealId, which is parsed as a
        /// long.
        /// </summary>
        [XmlElement("trancheId")]
        public string TrancheId { get; set; }

        /// <summary>
        /// Each "investorAllocation" child becomes one array item, in document order.
        /// </summary>
        [XmlArray("investorAllocations")]
        [XmlArrayItem("investorAllocation")]
        public InvestorAllocation[] InvestorAllocationResponseItems { get; set; }
    }

    /// <summary>
    /// Organization record with nested industries, classifications and ratings. Every scalar,
    /// including the "isInternal" flag, is a string, so a true/false value must be compared as
    /// text.
    /// </summary>
    [Serializable]
    public class CrmOrganizationItem
    {
        /// <summary>
        /// Parent organization Id
        /// </summary>
        [XmlElement("parentId")]
        public string ParentId { get; set; }

        /// <summary>
        /// Parent organization Name
        /// </summary>
        [XmlElement("parentName")]
        public string ParentName { get; set; }

        /// <summary>
        /// crm organization Id 
        /// </summary>
        [XmlElement("crmOrganizationId")]
        public string CrmOrganizationId { get; set; }

        /// <summary>
        /// organization Id (unique identifier among the strategy)
        /// </summary>
        [XmlElement("organizationId")]
        public string OrganizationId { get; set; }

        /// <summary>
        /// Is internal or external organization
        /// </summary>
        [XmlElement("isInternal")]
        public string IsInternal { get; set; }

        /// <summary>
        /// Crm organization name
        /// </summary>
        [XmlElement("name")]
        public string CrmOrginationName { get; set; }

        /// <summary>
        /// Tax Id
        /// </summary>
        [XmlElement("taxId")]
        public string TaxId { get; set; }

        /// <summary>
        /// Address1
        /// </summary>
        [XmlElement("address1")]
        public string Address1 { get; set; }

        /// <summary>
        /// Address2 
        /// </summary>
        [XmlElement("address2")]
        public string Address2 { get; set; }

        /// <summary>
        /// Address City
        /// </summary>
        [XmlElement("city")]
        public string City { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [XmlElement("state")]
        public string State { get; set; }

        /// <summary>
        /// Postal Code
        /// </summary>
        [XmlElement("zip")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        [XmlElement("country")]
        public string Country { get; set; }

        /// <summary>
        /// Region
        /// </summary>
        [XmlElement("region")]
        public string Region { get; set; }

        /// <summary>
        /// Crm Organization owner
        /// </summary>
        [XmlElement("organizationOwner")]
        public string OrganizationOwner { get; set; }

        /// <summary>
        /// Name of the organization owner
        /// </summary>
        [XmlElement("ownerName")]
        public string OwnerName { get; set; }

        /// <summary>
        /// Status of crm organization
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// Summary of crm organization
        /// </summary>
        [XmlElement("summary")]
        public string Summary { get; set; }

        /// <summary>
        /// Version of crm organization
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }

        /// <summary>
        /// Industries 
        /// </summary>
        [XmlArray("industries")] [XmlArrayItem("industry")]
        public Industry[] IndustryItems { get; set; }

        /// <summary>
        /// Classification 
        /// </summary>
        [XmlArray("classifications")] [XmlArrayItem("classification")]
        public Classification[] ClassificationItems { get; set; }

        /// <summary>
        /// Ratings 
        /// </summary>
        [XmlArray("ratings")][XmlArrayItem("rating")]
        public Rating[] RatingsItems { get; set; }
    }

    /// <summary>
    /// One industry code, given as a type paired with a value. Both are needed to identify the
    /// code.
    /// </summary>
    [Serializable]
    public class Industry
    {
        /// <summary>
        /// Industry id type
        /// </summary>
        [XmlElement("idType")]
        public string IdType { get; set; }

        /// <summary>
        /// Industry id value
        /// </summary>
        [XmlElement("idValue")]
        public string IdValue { get; set; }
    }

    /// <summary>
    /// Only the classification type is mapped. Any other child elements of "classification" are
    /// skipped on deserialization.
    /// </summary>
    [Serializable]
    public class Classification
    {
        /// <summary>
        /// Classification type
        /// </summary>
        [XmlElement("classificationType")]
        public string ClassificationType { get; set; }
    }

    /// <summary>
    /// The effective and expiry dates use the same RatingDate wrapper. Either can be absent, which
    /// leaves its property null.
    /// </summary>
    [Serializable]
    public class Rating
    {
        /// <summary>
        /// Rating type
        /// </summary>
        [XmlElement("ratingType")]
        public string RatingType { get; set; }

        /// <summary>
        /// Rating value
        /// </summary>
        [XmlElement("ratingValue")]
        public string RatingValue { get; set; }

        /// <summary>
        /// Rating Effective Date TimeStamp (in Milisecond)
        /// </summary>
        [XmlElement("effectiveDate")]
        public RatingDate EffectiveDate { get; set; }

        /// <summary>
        /// Rating Expiry Date Timestamp (in Milisecond)
        /// </summary>
        [XmlElement("expiryDate")]
        public RatingDate ExpiryDate { get; set; }
    }


    /// <summary>
    /// this is used to create/update Rating EffectiveDate/ExpiryDate column on crm Organization
    /// </summary>
    [Serializable]
    public class RatingDate
    {
        /// <summary>
        /// Rating Effective Date TimeStamp (in Milisecond)
        /// </summary>
        [XmlElement("milliseconds")]
        public string MilliSeconds { get; set; }
    }

    #region Tranche

    /// <summary>
    /// get respone of trancheId and version
    /// </summary>
    [Serializable]
    public class TrancheResponse
    {
        /// <summary>
        /// Tranche create and update replies return the id and the version as strings.
        /// </summary>
        [XmlElement("trancheId")]
        public string TrancheId { get; set; }

        /// <summary>
        /// Kept so it can be echoed back on a later update of the same tranche.
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// get fees 
    /// </summary>
    [Serializable]
    public class Fee
    {
        /// <summary>
        /// FeeId
        /// </summary>
        [XmlElement("feeId")]
        public string FeeId { get; set; }

        /// <summary>
        /// FeeType
        /// </summary>
        [XmlElement("feeType")]
        public string FeeType { get; set; }

        /// <summary>
        /// FeeAmount
        /// </summary>
        [XmlElement("feeAmount")]
        public Nullable<double> FeeAmount { get; set; }

        /// <summary>
        /// AssociatedFeeAmount
        /// </summary>
        [XmlElement("associatedFeeAmount")]
        public string AssociatedFeeAmount { get; set; }

        /// <summary>
        /// FeeFrequency
        /// </summary>
        [XmlElement("feeFrequency")]
        public string FeeFrequency { get; set; }

        /// <summary>
        /// PlCode
        /// </summary>
        [XmlElement("plCode")]
        public string PlCode { get; set; }
    }

    #endregion

    #region Deal
    /// <summary>
    /// Deal payload. Most fields are plain strings, including "isJbr" and "commitment", so no
    /// boolean or number is validated when the XML is read. Dates are wrapped in DealDate, which
    /// holds milliseconds as text. A null property is left out of the output, because XmlSerializer
    /// writes no element for a null reference.
    /// </summary>
    [Serializable]
    public class DealContent
    {
        // Deal Id
        [XmlElement("dealId")]
        public string DealId { get; set; }

        // CusIp 
        [XmlElement("cusip")]
        public string CusIp { get; set; }

        // Deal Name
        [XmlElement("name")]
        public string DealName { get; set; }

        // is JBR ? true/false
        [XmlElement("isJbr")]
        public string IsJbr { get; set; }

        // dealteam Region
        [XmlElement("dealTeamRegion")]
        public string DealTeamRegion { get; set; }

        // commitment
        [XmlElement("commitment")]
        public string Commitment { get; set; }

        // sector
        [XmlElement("sector")]
        public string Sector { get; set; }

        // currency
        [XmlElement("currency")]
        public string Currency { get; set; }

        // stage
        [XmlElement("stage")]
        public string Stage { get; set; }

        // status
        [XmlElement("status")]
        public string Status { get; set; }

        // syndication type
        [XmlElement("syndicationType")]
        public string SyndicationType { get; set; }

        // clientRelationshipRank
        [XmlElement("clientRelationshipRank")]
        public string ClientRelationshipRank { get; set; }

        // Primary BorroweId
        [XmlElement("primaryBorrowerId")]
        public string PrimaryBorrowerId { get; set; }

        // Deal internal arranger user id
        [XmlElement("internalArranger")]
        public DealInternalArranger Internalarranger { get; set; }

        // lanidng Type
        [XmlElement("lendingType")]
        public string LendingType { get; set; }

        // DMS assigned user id
        [XmlElement("dealOwner")]
        public DealOwner DealOwner { get; set; }

        // array of deal arrangers user id
        [XmlArray("arrangers")]
        [XmlArrayItem("arranger")]
        public DealArranger[] ArrangerList { get; set; }
        /// <summary>
        /// Arranger Fee list
        /// </summary>
        [XmlArray("fees")]
        [XmlArrayItem("fee")]
        public Fee[] FeeDetails { get; set; }

        // Deal proposed closed date
        [XmlElement("proposedCloseDate")]
        public DealDate ProposedCloseDate { get; set; }

        // Deal effective date
        [XmlElement("effectiveDate")]
        public DealDate EffectiveDate { get; set; }

        // Deal externalId
        [XmlElement("externalId")]
        public string ExternalId { get; set; }

        // Deal region
        [XmlElement("borrowerRegion")]
        public string BorrowerRegion { get; set; }

        //version
        [XmlElement("version")]
        public string Version { get; set; }
    }

    /// <summary>
    // this will help to create DMS user id
    /// </summary>
    [Serializable]
    public class DealOwner
    {
        //DMS User Id
        [XmlElement("userId")]
        public string DMSUserId { get; set; }
    }

    /// <summary>
    // this will help to create dealInternalArranger
    /// </summary>
    [Serializable]
    public class DealInternalArranger
    {
        // crm org id
        [XmlElement("organizationId")]
        public string OrganizationId { get; set; }

        // crm Organization Name
        [XmlElement("organizationName")]
        public string OrganizationName { get; set; }

        // Underwriter Value
        [XmlElement("underwrittenValue")]
        public string UnderwrittenValue { get; set; }

        // ArrangerId
        [XmlElement("arrangerId")]
        public string ArrangerId { get; set; }

        // security Role Permission array
        [XmlArray("titles")]
        [XmlArrayItem("title")]
        public string[] Titles { get; set; }

    }

    /// <summary>
    // this will help to create  deal arrangers
    /// </summary>
    [Serializable]
    public class DealArranger
    {
        // crm org id
        [XmlElement("organizationId")]
        public string OrganizationId { get; set; }

        // crm Organization Name
        [XmlElement("organizationName")]
        public string OrganizationName { get; set; }

        // Underwritten Value
        [XmlElement("underwrittenValue")]
        public string UnderwrittenValue { get; set; }

        // jbrPermissionType
        [XmlElement("jbrPermissionType")]
        public string JbrPermissionType { get; set; }

        // arrangerId
        [XmlElement("arrangerId")]
        public string ArrangerId { get; set; }

        // security Role Permission array 
        [XmlArray("titles")]
        [XmlArrayItem("title")]
        public string[] Titles { get; set; }

    }

    /// <summary>
    /// this will help to create deal Date
    /// </summary>
    [Serializable]
    public class DealDate
    {
        /// <summary>
        /// The date is carried as a millisecond count in text form. Parsing it is left to the
        /// caller, so a value that is not numeric passes through unchecked.
        /// </summary>
        [XmlElement("milliseconds")]
        public string MilliSeconds { get; set; }
    }

    /// <summary>
    /// result send by the server after deal creation
    /// </summary>
    [Serializable]
    public class DealResponse
    {
        // Deal id 
        [XmlElement("dealId")]
        public long DealId { get; set; }

        //version 
        [XmlElement("version")]
        public string Version { get; set; }
    }
    #endregion


}
