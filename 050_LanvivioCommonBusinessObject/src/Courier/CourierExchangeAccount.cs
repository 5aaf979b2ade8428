/*
 * Holds one courier exchange account: its ids, name, template, host, policy, status, owner, phase,
 * and the error codes and description reported for it, all as plain get/set properties with no
 * checks. The class relies on default field serialization, so every backing field, including those
 * behind the auto-properties, is written and read by the formatter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject.Courier
{
    [Serializable]
    public class CourierExchangeAccount
    {
        /// <summary>
        /// exchange account id of TL
        /// </summary>
        private string exchangeId;
        public string ExchangeId
        {
            get { return exchangeId; }
            set { exchangeId = value; }
        }

        // Org-Key from ADM
        private string buisnessGroupID;
        public string BuisnessGroupID
        {
            get { return buisnessGroupID; }
            set { buisnessGroupID = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        private string exchangeName;
        public string ExchangeName
        {
            get { return exchangeName; }
            set { exchangeName = value; }
        }

        /// <summary>
        /// Template Id
        /// </summary>
        private string templateId;
        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }
        /// <summary>
        /// Host name
        /// </summary>
        private string hostName;
        public string HostName 
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// Policy ID - Mandatory to publish
        /// </summary>
        private string policyId;
        public string PolicyId
        {
            get { return policyId; }
            set { policyId = value; }
        }

        /// <summary>
        /// Unset, Status holds the zero value of AccountStatus, whichever member that is.
        /// </summary>
        private AccountStatus status;
        public AccountStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Owner starts null; nothing in this class creates it.
        /// </summary>
        private CourierExchangeOwner owner;
        public CourierExchangeOwner Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// The three error properties start null and are set only by callers; nothing here checks
        /// them against each other.
        /// </summary>
        public string ErrorCode
        {
            get;
            set;
        }
        public string SubErrorCode
        {
            get;
            set;
        }
        public string ErrorDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Phase
        /// </summary>
        private string phase;
        /// <summary>
        /// Phase is a free string; the class puts no range on its values.
        /// </summary>
        public string Phase
        {
            get { return phase; }
            set { phase = value; }
        }    

        
    }
}
