/*
 * Represents a commentary record with an optional deal, an optional tranche and a list of CRM
 * organizations, and keeps its text in a DMSCommentary. createProxy flattens these into a proxy
 * that carries a new DMSCommentary with copied fields and with only ids and names for the links.
 * GetObjectData and the deserializing constructor persist only the deal id, the tranche id and the
 * details object, and rebuild bare Deal and TrancheDetail holders on load. Change state is kept as
 * bit flags in AggregateStatus, which Compare turns into IsChanged and IsNew. clone returns a new
 * Commentary that shares the same details, deal and tranche instances.
 */
#region Imports

using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common;
#endregion

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class Commentary : AbstractBusinessObject, ICommentary, ISerializable
    {
        #region Instance Variables
        /// <summary>
        /// Holds the result of the latest Compare call; each call replaces it with a new
        /// CompareResult.
        /// </summary>
        CompareResult compareResult;
        #endregion


        #region Properties

        /// <summary>
        /// Iteration-12 to get DealID and TrancheID
        /// </summary>
        public Deal DealItem { get; set; }
        /// <summary>
        /// Only TrancheId is read from this item, in createProxy and GetObjectData.
        /// </summary>
        public TrancheDetail TrancheItem { get; set; }

        /// <summary>
        /// Iteration14-To get CRMOrgID and CRMOrgName
        /// </summary>
        public CrmOrganization[] CrmOrganizations { get; set; }

        /// <summary>
        /// Build-15, Iteration-6, to hold DMSCommentary Details
        /// </summary>
        public DMSCommentary CommentaryDetails { get; set; }




        #endregion
        #region Constructor

        /// <summary>
        /// Used by clone; it leaves every property null, so CommentaryDetails must be assigned
        /// before createProxy is called.
        /// </summary>
        public Commentary()
        {
        }

        #endregion

        #region MWB Methods
        override protected AbstractProxy createProxy()
        {
            CommentaryProxy proxy = new CommentaryProxy(Id);

            // overriding proxy object
            proxy.CommentaryDetails = new DMSCommentary();

            // The proxy gets its own DMSCommentary, so only Comment, Subject and Version travel
            // with it; CommentaryDetails must be non-null here or these reads throw
            // NullReferenceException.
            proxy.CommentaryDetails.Comment = this.CommentaryDetails.Comment;
            proxy.CommentaryDetails.Subject = this.CommentaryDetails.Subject;
            proxy.CommentaryDetails.Version = this.CommentaryDetails.Version;

            if (DealItem != null)
            {
                // The numeric DealID becomes a string on the proxy, e.g. 1042 becomes "1042"; with
                // no DealItem, DealId is left unset.
                proxy.CommentaryDetails.DealId = DealItem.DealID.ToString();
            }

            if (TrancheItem != null)
            {
                proxy.CommentaryDetails.TrancheID = TrancheItem.TrancheId;
            }
            // A null or empty array leaves CommentaryCrmOrganizationDetails unset rather than
            // assigning an empty array.
            if (CrmOrganizations != null && CrmOrganizations.Length > 0)
            {
                List<CommentaryCRMOrganisation> objCommentaryCRMOrg = new List<CommentaryCRMOrganisation>();
                foreach (CrmOrganization crmOrganization in CrmOrganizations)
                {
                    CommentaryCRMOrganisation objCrmOrg = new CommentaryCRMOrganisation();
                    // Each entry must have non-null CrmOrganizationDetails; only its id and name
                    // are kept, in the same order as CrmOrganizations.
                    objCrmOrg.CrmOrganizationId = crmOrganization.CrmOrganizationDetails.CrmOrganizationId;
                    objCrmOrg.CrmOrganizationName = crmOrganization.CrmOrganizationDetails.CrmOrganizationName;
                    objCommentaryCRMOrg.Add(objCrmOrg);
                }
                proxy.CommentaryDetails.CommentaryCrmOrganizationDetails = objCommentaryCRMOrg.ToArray();

            }


            return proxy;
        }

        #endregion

        #region Methods: ISerializable Members
        /// <summary>
        /// The attribute demands the serialization formatter permission from callers.
        /// </summary>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // DealItem and TrancheItem are optional; an id is written only when its item is set.
                // Only their ids are persisted, not the full objects or CRM
                // organizations.
                if (DealItem != null)
                {
                    info.AddValue("DealID", DealItem.DealID);
                }
                if (TrancheItem != null)
                {
                    info.AddValue("TrancheID", TrancheItem.TrancheId);
                }
                // CommentaryDetails is written on every call, even when it is null.
                info.AddValue("CommentaryDetails", CommentaryDetails);
            }
            catch (Exception ex)
            {
                // Any failure is logged through ILCException.HandleException and rethrown as
                // SaveRetrievePersistedDataException, with the original as the inner exception.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving Commentary", ex);
            }
        }
        /// <summary>
        /// Constructor called during Deserialization
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public Commentary(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The keys mirror GetObjectData, and an absent key leaves DealItem null; only the
                // id is restored, so the rebuilt Deal carries no other data, and CrmOrganizations
                // stays null after loading.
                if (HasValue(info, "DealID"))
                {
                    DealItem = new Deal();
                    DealItem.DealID = (long)PersistenceUtility.GetObjectPropertyValue(info, "DealID", typeof(long));
                }
                if (HasValue(info, "TrancheID"))
                {
                    TrancheItem = new TrancheDetail();
                    TrancheItem.TrancheId = (string)PersistenceUtility.GetObjectPropertyValue(info, "TrancheID", typeof(String));
                }
                // Read without a HasValue check because GetObjectData writes this key on every
                // call.
                CommentaryDetails = (DMSCommentary)PersistenceUtility.GetObjectPropertyValue(info, "CommentaryDetails", typeof(DMSCommentary));

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving Commentary", ex);
            }
        }

        /// <summary>
        /// Finds a key by a linear scan over every entry with an exact, case-sensitive name match;
        /// GetObjectData writes at most three entries.
        /// </summary>
        private static bool HasValue(SerializationInfo info, string name)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion




        #region IError_status Members

        public ChangeStatus AggregateStatus { get; set; }

        /// <summary>
        /// Reports NotChanged whatever flags AggregateStatus holds.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get 
            {
                return ChangeStatus.NotChanged;
            }
        }

        /// <summary>
        /// Adds the flag with bitwise OR; for example, AggregateStatus Created followed by
        /// setStatus(Updated) gives Created | Updated, and a flag already present is left as it is.
        /// </summary>
        public void setStatus(ChangeStatus status)
        {
            if (!hasStatus(status))
            {
                AggregateStatus |= status;
            }
        }

        public void removeStatus(ChangeStatus status)
        {
            // XOR runs only after hasStatus confirms that every bit of status is set, so it clears
            // those bits; without the guard, XOR would turn on bits that were off.
            if (hasStatus(status))
            {
                AggregateStatus ^= status;
            }
        }

        public bool hasStatus(ChangeStatus status)
        {
            // True only when all bits of status are present, so a combined value such as Created |
            // Updated needs both flags.
            if ((AggregateStatus & status) == status)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Compare Methods

        public CompareResult Compare()
        {
            try
            {
                // A fresh result on each call: IsChanged follows the Updated flag and IsNew the
                // Created flag, and both can be true at once.
                compareResult = new CompareResult(Id);
                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }
                if (hasStatus(ChangeStatus.Created))
                {
                    compareResult.IsNew = true;
                }
                
            }
            catch (Exception ex)
            {
                // The exception is logged at Error level before it is thrown again.
                ILCException.HandleException(ex, LogMessageType.Error);
                throw ex;
            }
            return compareResult;
        }
        #endregion




        #region Methods: ICloneable Members
        /// <summary>
        /// Returns a clone of the Commentary
        /// </summary>
        /// <returns></returns>
        public override AbstractBusinessObject clone()
        {
            // ignoreDeepLogging is on only while the copy is built.
            ignoreDeepLogging = true;

            Commentary c = new Commentary();
            c.Id = Id;
            c.CommentaryDetails = new DMSCommentary();
            c.CommentaryDetails = CommentaryDetails;
            // The clone shares CommentaryDetails, DealItem and TrancheItem with this object, so a
            // change made through either is seen by both; CrmOrganizations is not copied and stays
            // null on the clone.
            c.DealItem = DealItem;
            c.TrancheItem = TrancheItem;
            
            ignoreDeepLogging = false;

            return c;
        }
        #endregion
    }
}
