/*
 * Plain data classes that XmlSerializer maps to and from XML, covering tranche details with
 * borrowers, fees and allocations, commitment and vote records, user, working-group and
 * alert-recipient records, document and folder metadata, error and status blocks, and entity
 * identifiers. None of them has behaviour beyond getters, setters and constructors that set
 * starting values. Element names come from the Xml attributes, not from the member names, so
 * renaming a member leaves the XML unchanged while changing an attribute string changes the wire
 * format. Nesting follows the member types: a VoteCommitmentItem holds TrancheItem entries, and
 * each TrancheItem holds a TrancheCommitmentItem.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    /// <summary>
    /// Describes one tranche as a flat set of elements plus four wrapped lists. Amounts and rates
    /// typed double? stay null when their element is absent, while text values such as
    /// TargetHoldAmount are kept as strings and are not parsed here, so callers must convert them
    /// themselves.
    /// </summary>
    [System.SerializableAttribute()]
    public class Tranche
    {    
        /// <summary>
        /// XmlArray with XmlArrayItem nests the list: a trancheUseOfProceeds wrapper holds one
        /// trancheUseOfProceed element per string, so two strings give a wrapper with two
        /// trancheUseOfProceed children. A null array writes no wrapper at all.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("trancheUseOfProceeds")]
        [System.Xml.Serialization.XmlArrayItemAttribute("trancheUseOfProceed")]
        public string[] UseOfProceeds
        { get; set; }    
        
        [System.Xml.Serialization.XmlArrayAttribute("alternativeCurrencies")]
        [System.Xml.Serialization.XmlArrayItemAttribute("alternativeCurrency")]
        public string[] AlternativeCurrencies
        { get; set; }    

        [System.Xml.Serialization.XmlArrayAttribute("trancheFees")]
        [System.Xml.Serialization.XmlArrayItemAttribute("fee")]
        public Fee[] TrancheFees
        { get; set; }   

        /// <summary>
        /// The property is named SubsidiaryBorrowers, but on the wire the names are
        /// borrowerEntityDetails and borrowerEntityDetail, so code that reads the XML directly must
        /// use the attribute names.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("borrowerEntityDetails")]
        [System.Xml.Serialization.XmlArrayItemAttribute("borrowerEntityDetail")]
        public BorrowerEntityDetail[] SubsidiaryBorrowers
        { get; set; }   

        /// <summary>
        /// Unlike the lists above, scalar members use XmlElement, so each one writes a single
        /// element named by the attribute string, and a null string member is left out of the
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("trancheName")]
        public string TrancheName
        { get; set; }  

        [System.Xml.Serialization.XmlElementAttribute("trancheId")]
        public string TrancheId
        { get; set; }

        /// <summary>
        /// TrancheType reads and writes the parentTrancheType element. Several properties in this
        /// class differ from their element names in the same way: FacilityCUSIP is cusip,
        /// TrancheAmount is agrCommitment and AllInRate is interestRateValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("parentTrancheType")]
        public string TrancheType
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("trancheSubType")]
        public string TrancheSubType
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cusip")]
        public string FacilityCUSIP
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("isSecured")]
        public string Secured
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("hasHighYeild")]
        public string HighYield
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("drawDownAvailability")]
        public string DrawDownAvailability
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currency")]
        public string TrancheCurrency
        { get; set; }
               
        /// <summary>
        /// TargetHoldAmount is text while FinalHoldAmount is a nullable double, so only the latter
        /// is checked as a number during deserialization; a non-numeric finalHoldAmount makes
        /// XmlSerializer throw an InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("targetHoldAmount")]
        public string TargetHoldAmount
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("finalHoldAmount")]
        public double? FinalHoldAmount
        { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("agrCommitment")]
        public double? TrancheAmount
        { get; set; }

        /// <summary>
        /// This is a nested object rather than a scalar: the XML is a maturityDate element
        /// containing a milliseconds child, whose text is kept unparsed as a string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("maturityDate")]
        public TrancheMaturityDate MaturityDate
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maturityValue")]
        public double? MaturityValue
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maturityMeasure")]
        public string AssociatedWithMaturity
        { get; set; }

        /// <summary>
        /// Several numeric values come paired with a string element that qualifies them:
        /// interestRateValue with allInRateType, baseRate with baseRateType, finalSpread with
        /// finalSpreadType, floor with floorAmountType, and maturityValue with maturityMeasure. The
        /// pairs are not linked in code, so either half can be present without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("interestRateValue")]
        public double? AllInRate
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("allInRateType")]
        public string AssociatedAllInRate
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("interestRateType")]
        public string TrancheInterestType
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("baseRateName")]
        public string BaseRateName
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("baseRate")]
        public double? BaseRate
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("baseRateType")]
        public string AssociatedBaseRate
        { get; set; }

        /// <summary>
        /// PriceTalk is stored as text, unlike the nullable double rate values around it, so it is
        /// never parsed; priceTalkType travels beside it as a separate element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("priceTalk")]
        public string PriceTalk
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("priceTalkType")]
        public string AssociatedPriceTalk
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("finalSpread")]
        public double? FinalSpread
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("finalSpreadType")]
        public string AssociatedFinalSpread
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("floor")]
        public double? Floor
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("floorAmountType")]
        public string AssociatedFloor
        { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version
        { get; set; } 
    }

    /// <summary>
    /// One entry of the borrowerEntityDetails list in Tranche. All four members are strings, so
    /// identifiers and the region pass through unparsed.
    /// </summary>
    [System.SerializableAttribute()]
    public class BorrowerEntityDetail
    {
        [System.Xml.Serialization.XmlElementAttribute("trancheBorrowerId")]
        public string TrancheBorrowerId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("organizationId")]
        public string OrganizationId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("legalName")]
        public string LegalName
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("region")]
        public string Region
        { get; set; }
    }

    /// <summary>
    /// A wrapper whose only child is milliseconds. A missing maturityDate leaves
    /// Tranche.MaturityDate null, while an empty maturityDate element gives an instance whose
    /// Milliseconds is null.
    /// </summary>
    [System.SerializableAttribute()]
    public class TrancheMaturityDate
    {
        [System.Xml.Serialization.XmlElementAttribute("milliseconds")]
        public string Milliseconds
        { get; set; }
    }

    /// <summary>
    /// Allocation totals for one tranche plus its per-investor rows. Every balance and total is a
    /// string, so no arithmetic is done here, and sums such as TotalFinalAllocation are taken as
    /// sent rather than recomputed from the InvestorAllocationItems entries.
    /// </summary>
    [System.SerializableAttribute()]
    public class TrancheAllocationItem
    {
        [System.Xml.Serialization.XmlElementAttribute("trancheId")]
        public string TrancheId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("parentId")]
        public string ParentId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("underWrittenBalanceDA")]
        public string UnderWrittenBalanceDA
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("underWrittenBalanceFA")]
        public string UnderWrittenBalanceFA
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("isUnderWritten")]
        public string IsUnderWritten
        { get; set; }        

        [System.Xml.Serialization.XmlElementAttribute("totalDraftAllocation")]
        public string TotalDraftAllocation
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("totalFinalAllocation")]
        public string TotalFinalAllocation
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("syndicateCommitmentBalance")]
        public string SyndicateCommitmentBalance
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("syndicateFinalAllocationBalance")]
        public string SyndicateFinalAllocationBalance
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("totalCommitmentAmount")]
        public string TotalCommitmentAmount
        { get; set; }

        /// <summary>
        /// Wrapped list: investorAllocations holds one investorAllocation element per entry. A null
        /// array writes nothing, while an empty array writes an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("investorAllocations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("investorAllocation")]
        public InvestorAllocation[] InvestorAllocationItems
        { get; set; }


    }

    /// <summary>
    /// One investor's row under a TrancheAllocationItem, linking investor, arranger and owner by id
    /// and name. Numeric-looking values such as finalAllocation, finalOID and
    /// percentageOfGlobalCommitment stay strings.
    /// </summary>
    [System.SerializableAttribute()]
    public class InvestorAllocation
    {
        [System.Xml.Serialization.XmlElementAttribute("investorTrancheAssociationId")]
        public string InvestorTrancheAssociationId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("investorOrgName")]
        public string InvestorOrgName
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("investorOrgId")]
        public string InvestorOrgId
        { get; set; }


        [System.Xml.Serialization.XmlElementAttribute("arrangerOrganizationId")]
        public string ArrangerOrganizationId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("arrangerName")]
        public string ArrangerName
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ownerUserId")]
        public string OwnerUserId
        { get; set; }


        [System.Xml.Serialization.XmlElementAttribute("ownerName")]
        public string OwnerName
        { get; set; }


        [System.Xml.Serialization.XmlElementAttribute("levelOfInterest")]
        public string LevelOfInterest
        { get; set; }


        [System.Xml.Serialization.XmlElementAttribute("commitmentSpread")]
        public string CommitmentSpread
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("commitmentOrder")]
        public string CommitmentOrder
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("finalAllocation")]
        public string FinalAllocation
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("finalOID")]
        public string FinalOID
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("percentageOfGlobalCommitment")]
        public string PercentageOfGlobalCommitment
        { get; set; }


        [System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version
        { get; set; }
    }

    /// <summary>
    /// Commitment figures for one tranche inside a TrancheItem. Each member has an explicit backing
    /// field so the constructor can seed all seven before XmlSerializer fills them.
    /// </summary>
    [System.SerializableAttribute()]
    public class TrancheCommitmentItem
    {
        private string agreement;
        private string confirmed;
        private string contacted;
        /// <summary>
        /// Declared double?, yet the constructor seeds it to 0.0, so after deserialization it stays
        /// 0.0 when the element is absent and is null only when a caller assigns null.
        /// </summary>
        private double? currentCommitment;
        private double? desiredCommitment;
        private double? convertedCommitment;
        private string option;

        [System.Xml.Serialization.XmlElementAttribute("agreement")]
        public string Agreement
        {
            get { return agreement; }
            set { agreement = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("confirmed")]
        public string Confirmed
        {
            get { return confirmed; }
            set { confirmed = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("contacted")]
        public string Contacted
        {
            get { return contacted; }
            set { contacted = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("currentCommitment")]
        public double? CurrentCommitment
        {
            get { return currentCommitment; }
            set { currentCommitment = value; }
        }
        [System.Xml.Serialization.XmlElementAttribute("desiredCommitment")]
        public double? DesiredCommitment
        {
            get { return desiredCommitment; }
            set { desiredCommitment = value; }
        }
        [System.Xml.Serialization.XmlElementAttribute("convertedCommitment")]
        public double? ConvertedCommitment
        {
            get { return convertedCommitment; }
            set { convertedCommitment = value; }
        }
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public string Option
        {
            get { return option; }
            set { option = value; }
        }
        /// <summary>
        /// Sets every string to "" and every amount to 0.0. XmlSerializer calls this constructor
        /// before reading, so elements missing from the input keep these values. On output nothing
        /// is omitted, because XmlSerializer skips only null members: a fresh item writes
        /// agreement, confirmed, contacted and option as empty elements and the three commitments
        /// as 0.
        /// </summary>
        public TrancheCommitmentItem()
        {
            agreement = "";
            confirmed = "";
            contacted = "";
            currentCommitment=0.0;
            desiredCommitment=0.0;
            convertedCommitment=0.0;
            option = "";
        }

    }


    /// <summary>
    /// Per-tranche entry in a VoteCommitmentItem's tranches list, carrying the currency, two
    /// percentages, a total and a nested TrancheCommitmentItem. The percentages and the total are
    /// strings and are never parsed here.
    /// </summary>
    [System.SerializableAttribute()]
    public class TrancheItem
    {
        private string currency;

        private string currencyConversionPct;

        private string lenderVotingPct;

        private string totalTrancheCommitment;

        /// <summary>
        /// The constructor does not set this field, so it stays null until assigned. While it is
        /// null no trancheCommitment element is written, and when reading, an instance (seeded by
        /// its own constructor) appears only if the element is present.
        /// </summary>
        private TrancheCommitmentItem _trancheCommitment;
        private string trancheName;
        private string trancheId;
        private string trancheStatus;        

        [System.Xml.Serialization.XmlElementAttribute("currency")]
        public string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                currency = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("trancheId")]
        public string TrancheID
        {
            get
            {
                return trancheId;
            }
            set
            {
                trancheId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("currencyConversionPct")]
        public string CurrencyConversionPct
        {
            get
            {
                return currencyConversionPct;
            }
            set
            {
                currencyConversionPct = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("lenderVotingPct")]
        public string LenderVotingPct
        {
            get
            {
                return lenderVotingPct;
            }
            set
            {
                lenderVotingPct = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("totalTrancheCommitment")]
        public string TotalTrancheCommitment
        {
            get
            {
                return totalTrancheCommitment;
            }
            set
            {
                totalTrancheCommitment = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("trancheCommitment")]
        public TrancheCommitmentItem TrancheCommitment
        {
            get
            {
                return _trancheCommitment;
            }
            set
            {
                _trancheCommitment = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("trancheName")]
        public string TrancheName
        {
            get
            {
                return trancheName;
            }
            set
            {
                trancheName = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("trancheStatus")]
        public string TrancheStatus
        {
            get
            {
                return trancheStatus;
            }
            set
            {
                trancheStatus = value;
            }
        }
        /// <summary>
        /// Seeds six strings with "" but leaves trancheId and the nested commitment null. A new
        /// TrancheItem therefore writes empty currency, currencyConversionPct, lenderVotingPct,
        /// totalTrancheCommitment, trancheName and trancheStatus elements, and omits trancheId and
        /// trancheCommitment until they are set.
        /// </summary>
        public TrancheItem()
        {
            currency = "";
            currencyConversionPct = "";
            lenderVotingPct = "";
            totalTrancheCommitment = "";
            trancheName = "";
            trancheStatus = "";
        }
    }

    /// <summary>
    /// Records an email change as an old value, a new value and a message. With no constructor, all
    /// three start null and are left out of the output until set.
    /// </summary>
    [System.SerializableAttribute()]
    public class UserProfileUpdateHistory
    {
        private string oldEmail;

        private string newEmail;

        private string message;



        [System.Xml.Serialization.XmlElementAttribute("oldEmail")]
        public string OldEmail
        {
            get
            {
                return oldEmail;
            }
            set
            {
                oldEmail = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("newEmail")]
        public string NewEmail
        {
            get
            {
                return newEmail;
            }
            set
            {
                newEmail = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("message")]
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
    }

    /// <summary>
    /// Membership of one user in one organization's working group, with an isLead flag held as text
    /// rather than bool, so any string passes through unchecked. The regions only group the source
    /// and have no effect on serialization.
    /// </summary>
    [System.SerializableAttribute()]
    public class WorkingGroupMemberInfo
    {
        #region Private Access Member Variables

        #region Tag Involved In Indexing
        [System.Xml.Serialization.XmlElementAttribute("memberUserId")]
        public string MemberUserId
        { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("memberOrganizationId")]
        public string MemberOrganizationId
        { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("isLead")]
        public string IsLead
        { get; set; }
        #endregion

        #region Extra Parameters
        [System.Xml.Serialization.XmlElementAttribute("workingGroupMemberId")]
        public string WorkingGroupMemberId
        { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version
        { get; set; }
        #endregion

        #endregion

    }

    /// <summary>
    /// Carries only the member id and version, the same two elements that close
    /// WorkingGroupMemberInfo.
    /// </summary>
    [System.SerializableAttribute()]
    public class WorkingGroupMembersResponse
    {
        [System.Xml.Serialization.XmlElementAttribute("workingGroupMemberId")]
        public string WorkingGroupMemberId
        { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version
        { get; set; }

    }

    /// <summary>
    /// Describes an alert recipient by id, type, kind, group name, person name, organization and a
    /// forceImmediate flag, all as strings. XmlSerializer writes elements in property declaration
    /// order, so kind comes before groupName in the output even though their fields are declared
    /// the other way round.
    /// </summary>
    [System.SerializableAttribute()]
    public class alertRecipient
    {
        private string id;
        private string type;
        private string groupName;
        private string kind;
        private string firstName;
        private string lastName;
        private string organization;
        private string forceImmediate;

        [System.Xml.Serialization.XmlElementAttribute("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("kind")]
        public string Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("groupName")]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
          
        [System.Xml.Serialization.XmlElementAttribute("firstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("lastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("organization")]
        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("forceImmediate")]
        public string ForceImmediate
        {
            get { return forceImmediate; }
            set { forceImmediate = value; }
        }
    }

    /// <summary>
    /// Wraps a single entityId element. The field initializer creates the inner object, so a new
    /// destination always writes an entityId element holding its enum type and whatever id and
    /// version have been set.
    /// </summary>
    [System.SerializableAttribute()]
    public class destination
    {
        /// <summary>
        /// The type is written out in full because, inside this namespace, the bare name entityId
        /// resolves to the child namespace of the same name rather than to the class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("entityId")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId m_entityId = new
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
    }

    /// <summary>
    /// User record read from XML. Public fields without attributes map to elements named exactly
    /// after the field (id, version, userId, firstName and so on), so renaming a field changes the
    /// element it reads.
    /// </summary>
    [System.SerializableAttribute()]
    public class GetUserData
    {
        #region Private Access Members

        /// <summary>
        /// id and userId are long, so their elements must hold integer text; a non-numeric or
        /// out-of-range value makes deserialization throw.
        /// </summary>
        public long id;
        public string version;
        public long userId;
        public string firstName;
        public string lastName;
        public string emailId;
        public string organization;
        public string roleType;
        public string keyContact;
        public string officePhone;
        public string address1;       
        public string country;
        public string status;

        /// <summary>
        /// The audit fields use short field names but explicit element names. createdBy, createdOn,
        /// lastModifiedBy and lastModifiedOn use the platform response types, while lastAccessedOn
        /// uses the nested class below.
        /// </summary>
        [System.Xml.Serialization.XmlElement("createdBy")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.createdBy cb;

        [System.Xml.Serialization.XmlElement("createdOn")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.createdOn Cn;

        [System.Xml.Serialization.XmlElement("lastModifiedBy")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedBy lmb;

        [System.Xml.Serialization.XmlElement("lastModifiedOn")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedOn lmo;
        [System.Xml.Serialization.XmlElement("lastAccessedOn")]
        public lastAccessedOn lao;

        #region constructor

        /// <summary>
        /// Seeds both ids to 0 and every string to "", so fields whose elements are missing read
        /// back as 0 or empty rather than null. The five audit objects are left null and are
        /// omitted from output until set.
        /// </summary>
        public GetUserData()
        {
            this.id = 0;
            this.version = "";
            this.userId = 0;
            this.firstName = "";
            this.lastName = "";
            this.emailId = "";
            this.organization = "";
            this.roleType = "";
            this.keyContact = "";
            this.officePhone = "";
            this.address1 = "";
            this.country = "";
            this.status = "";
        }

        #endregion

        /// <summary>
        /// Holds the milliseconds text of the last access. XmlSerializer uses the parameterless
        /// constructor, while the string overload lets code build the object directly.
        /// </summary>
        public class lastAccessedOn
        {
            public string milliseconds;

            public lastAccessedOn()
            {
                milliseconds = "";
            }

            public lastAccessedOn(string ms)
            {
                milliseconds = ms;
            }
        }

    }
    #endregion

    #region NoteSerialize
    /// <summary>
    /// A type and id pair for an entity; unlike entityId it carries no version. Type is an enum, so
    /// XmlSerializer writes and reads it by member name, and text that matches no member makes
    /// deserialization throw.
    /// </summary>
    [System.SerializableAttribute()]
    public class NoteEntityId
    {
        private EntityType type;

        private string id;

        [System.Xml.Serialization.XmlElementAttribute("type")]
        public EntityType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("id")]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

    }
    #endregion

    #region contentIdList

    /// <summary>
    /// A plain XmlElement on an array writes the entries as repeated sibling entityId elements with
    /// no wrapper, so three ids give three entityId children directly under contentIdList. When
    /// reading, every entityId child is collected into m_entityId.
    /// </summary>
    [System.SerializableAttribute()]
    public class contentIdList
    {
        [System.Xml.Serialization.XmlElement("entityId")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId[] m_entityId;
    }

    #endregion contentIdList

    #region FileModifyDocument

    /// <summary>
    /// Full document metadata: identity, name, position, flags, audit stamps, storage details, and
    /// optional custom fields and ownership. Nearly all values, including fileSize, pageCount and
    /// the flags, are strings, so none are checked as numbers or booleans during deserialization.
    /// </summary>
    [System.SerializableAttribute()]
    public class document
    {
        [System.Xml.Serialization.XmlElement("id")]
        public string m_id;

        [System.Xml.Serialization.XmlElement("name")]
        public string m_name;

        [System.Xml.Serialization.XmlElement("isPrivate")]
        public string m_isPrivate;

        [System.Xml.Serialization.XmlElement("mimeType")]
        public string m_mimeType;

        [System.Xml.Serialization.XmlElement("noteRequired")]
        public string m_noteRequired;

        /// <summary>
        /// Here indexNumber and orderNumber are strings, whereas DocumentPartial and folderPartial
        /// hold orderNumber as Int64. An order value that is not an integer is therefore kept by
        /// document but cannot be stored in those classes.
        /// </summary>
        [System.Xml.Serialization.XmlElement("indexNumber")]
        public string m_indexNumber;

        [System.Xml.Serialization.XmlElement("orderNumber")]
        public string m_orderNumber;

        [System.Xml.Serialization.XmlElement("version")]
        public string m_version;

        [System.Xml.Serialization.XmlElement("indexingDisabled")]
        public string m_indexingDisabled;

        [System.Xml.Serialization.XmlElement("parentId")]
        public string m_parentId;

        [System.Xml.Serialization.XmlElement("note")]
        public string m_note;

        [System.Xml.Serialization.XmlElement("keywords")]
        public string m_keywords;

        [System.Xml.Serialization.XmlElement("CreatedOn")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.createdOn m_CreatedOn;

        [System.Xml.Serialization.XmlElement("createdBy")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.createdBy m_createdBy;

        [System.Xml.Serialization.XmlElement("lastModifiedOn")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedOn m_lastModifiedOn;

        [System.Xml.Serialization.XmlElement("lastModifiedBy")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedBy m_lastModifiedBy;

        [System.Xml.Serialization.XmlElement("location")]
        public string m_location;

        [System.Xml.Serialization.XmlElement("fileSize")]
        public string m_fileSize;

        [System.Xml.Serialization.XmlElement("pageCount")]
        public string m_pageCount;

        [System.Xml.Serialization.XmlElement("effectiveDate")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate m_effectiveDate;

        [System.Xml.Serialization.XmlElement("isFavorite")]
        public string m_isFavorite;

        [System.Xml.Serialization.XmlElement("updateReason")]
        public string m_updateReason;

        [System.Xml.Serialization.XmlElement("pdfProtection")]
        public string m_pdfProtection;

        [System.Xml.Serialization.XmlElement("parentName")]
        public string m_parentName;

        [System.Xml.Serialization.XmlElement("permission")]
        public string m_permission;

        [System.Xml.Serialization.XmlElement("workspaceId")]
        public string m_workspaceId;

        #region customfield access member

        /// <summary>
        /// CustomFields and Ownership sit behind properties over private fields. XmlSerializer uses
        /// only the public property and its attribute, so the private field name has no effect on
        /// the XML.
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields customFields;

        [System.Xml.Serialization.XmlElement("customFields")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields CustomFields
        {
            get { return customFields; }

            set { customFields = value; }
        }

        #endregion

        #region Ownership Access Member Variable

        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership ownership;

        [System.Xml.Serialization.XmlElement("ownership")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership Ownership
        {
            get
            {
                return ownership;
            }
            set
            {
                ownership = value;
            }
        }
        #endregion//Ownership Access Member Variable
    }
    #endregion FileModifyDocument

    #region DocumentPartial
    /// <summary>
    /// A lightweight document summary made of id, name, index number, order number and version. It
    /// has no Xml attributes, so when serialized each public field maps to an element named after
    /// it.
    /// </summary>
    public class DocumentPartial
    {
        public Int64 id;
        public string name;
        public string indexNumber;
        public Int64 orderNumber;
        public string version;

        public DocumentPartial()
        {
            this.id = 0;
            this.name = "";
            this.indexNumber = "";
            this.orderNumber = 0;
            this.version = "";
        }

        /// <summary>
        /// Fills every field from its arguments without checks, so null names or versions are kept
        /// as given. The parameterless constructor above remains because XmlSerializer needs one to
        /// create instances.
        /// </summary>
        public DocumentPartial(Int64 p_id, string p_name, string p_indexNumber, Int64 p_ordernumber, string p_version)
        {
            this.id = p_id;
            this.name = p_name;
            this.indexNumber = p_indexNumber;
            this.orderNumber = p_ordernumber;
            this.version = p_version;
        }
    }
    #endregion DocumentPartial

    #region error
    /// <summary>
    /// Error block with a numeric code and a string subcode and message. Because code is Int64, an
    /// error element whose code text is not an integer fails deserialization, whereas status below
    /// keeps its code as a string.
    /// </summary>
    [System.SerializableAttribute()]
    public class error
    {
        [System.Xml.Serialization.XmlElement("code")]
        public Int64 code;

        [System.Xml.Serialization.XmlElement("subcode")]
        public string m_subcode;

        [System.Xml.Serialization.XmlElement("message")]
        public string message;
    }
    #endregion error

    /// <summary>
    /// One vote or consent submission, holding the wrapped list of TrancheItem entries and a
    /// workspace group.
    /// </summary>
    [System.SerializableAttribute()]
    public class VoteCommitmentItem
    {

        private string avId;
        private string voteName;
        private string consentIndication;
        private string dealCurrency;
        private lastModifiedOn submissionDate;
        private TrancheItem[] _tranche;

        private workspaceGroup _workspaceGroup;

        [System.Xml.Serialization.XmlElementAttribute("avId")]
        public string AvId
        {
            get
            {
                return avId;
            }
            set
            {
                avId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("voteName")]
        public string VoteName
        {
            get
            {
                return voteName;
            }
            set
            {
                voteName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("dealCurrency")]
        public string DealCurrency
        {
            get
            {
                return dealCurrency;
            }
            set
            {
                dealCurrency = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("consentIndication")]
        public string ConsentIndication
        {
            get { return consentIndication; }
            set { consentIndication = value; }
        }

        /// <summary>
        /// submissionDate reuses the lastModifiedOn timestamp type, so the layout inside this
        /// element follows that type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("submissionDate")]
        public lastModifiedOn SubmissionDate
        {
            get { return submissionDate; }
            set { submissionDate = value; }
        }

        /// <summary>
        /// Wrapped list: tranches holds one tranche element per TrancheItem. Each entry is built
        /// through TrancheItem's constructor when read, so its string fields default to "" when
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("tranches")]
        [System.Xml.Serialization.XmlArrayItemAttribute("tranche")]
        public TrancheItem[] Tranche
        {
            get
            {
                return _tranche;
            }
            set
            {
                _tranche = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("workspaceGroup")]
        public workspaceGroup WorkspaceGroup
        {
            get
            {
                return _workspaceGroup;
            }
            set
            {
                _workspaceGroup = value;
            }
        }
        /// <summary>
        /// Only avId and consentIndication start as "". voteName, dealCurrency, submissionDate, the
        /// tranche list and the workspace group start null and are left out of the output until
        /// set.
        /// </summary>
        public VoteCommitmentItem()
        {
            avId = "";
            consentIndication = "";
        }


    }

    #region folderPartial
    /// <summary>
    /// Same fields and constructors as DocumentPartial, used for folders; fields without attributes
    /// map to elements named after them.
    /// </summary>
    [System.SerializableAttribute()]
    public class folderPartial
    {
        public Int64 id;
        public string name;
        public string indexNumber;
        public Int64 orderNumber;
        public string version;

        public folderPartial()
        {
            this.id = 0;
            this.name = "";
            this.indexNumber = "";
            this.orderNumber = 0;
            this.version = "";
        }

        public folderPartial(Int64 p_id, string p_name, string p_indexNumber, Int64 p_ordernumber, string p_version)
        {
            this.id = p_id;
            this.name = p_name;
            this.indexNumber = p_indexNumber;
            this.orderNumber = p_ordernumber;
            this.version = p_version;
        }
    }
    #endregion

    #region status
    /// <summary>
    /// Status block reused by the chunking responses in ChunkingResponse.cs. Its code is a string
    /// here, unlike error.code, so any code text is accepted.
    /// </summary>
    [System.SerializableAttribute()]
    public class status
    {
        [System.Xml.Serialization.XmlElement("code")]
        public string code;

        [System.Xml.Serialization.XmlElement("subcode")]
        public string m_subcode;

        [System.Xml.Serialization.XmlElement("message")]
        public string message;

        [System.Xml.Serialization.XmlElement("errorId")]
        public string m_errorId;

        /// <summary>
        /// Seeds code and message with "" and leaves subcode and errorId null, so a fresh status
        /// writes empty code and message elements and omits the other two.
        /// </summary>
        public status()
        {
            code = "";
            message = "";
        }

        /// <summary>
        /// The parameters share the field names, which is why this.code and this.message are
        /// needed; without this, each assignment would set the parameter to itself and leave the
        /// field null.
        /// </summary>
        public status(string code, string message)
        {
            this.code = code;
            this.message = message;
        }
    }
    #endregion status
}

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId
{
    #region entityId
    /// <summary>
    /// Identifies an entity by enum type, id and version. It sits in a child namespace of the same
    /// name, which is why destination and contentIdList refer to it by its full name.
    /// </summary>
    [System.SerializableAttribute()]
    public class entityId
    {
        private Lanvivio.Common.Utilities.EntityType type;

        private string id;

        private string version;

        [System.Xml.Serialization.XmlElementAttribute("type")]
        public Lanvivio.Common.Utilities.EntityType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("id")]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
    }
    #endregion entityId
}
