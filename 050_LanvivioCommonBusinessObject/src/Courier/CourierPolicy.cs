namespace Lanvivio.Common.BusinessObject.Courier
{
    using System;

    /// <summary>
    /// Class to capture courier policy details 
    /// </summary>
    [Serializable]
    public class CourierPolicy
    {
        /// <summary>
        /// Get\Set policy id
        /// </summary>
        public string PolicyId
        {
            get;
            set;
        }

        /// <summary>
        /// Get\Set policy name
        /// </summary>
        public string PolicyName
        {
            get;
            set;
        }

        /// <summary>
        /// Get\Set BusinessGroup id
        /// </summary>
        public string BusinessGroupId
        {
            get;
            set;
        }

        /// <summary>
        /// Get\Set all policy accounts
        /// </summary>
        public PolicyAccount[] PolicyAccountList
        {
            // Null when no accounts are attached; an empty array and null are not told apart here.
            get;
            set;
        }

        // Gets or sets error code
        public string ErrorCode
        {
            get;
            set;
        }

        // Gets or sets error description
        public string ErrorDesc
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Class to capture policy account details
    /// </summary>
    [Serializable]
    public class PolicyAccount
    {
        /// <summary>
        /// Get\Set exchange id
        /// </summary>
        public string ExchangeID
        {
            get;
            set;
        }
        public string ExchangeName
        {
            get;
            set;
        }
    }
}
