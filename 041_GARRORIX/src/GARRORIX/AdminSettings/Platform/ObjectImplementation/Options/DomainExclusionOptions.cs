/*
 * Keeps a list of excluded e-domains and an error string for the last add or remove attempt.
 * AddExcludedEDomain checks its input and stores it upper-cased, and RemoveExcludeEDomain matches
 * on the upper-cased input. Adding clears the error to null at the start, sets a resource message
 * when the input is rejected and sets an empty string on success, so callers read
 * ExcludedEDomainsErrorCd right after each call.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]

    public class DomainExclusionOptions : IDomainExclusion, IConfigOption
    {        
        private List<string> excludedEDomains;

        /// <summary>
        /// Excluded E Domains
        /// </summary>
        public List<string> ExcludedEDomains
        {
            set
            {
                // Stores the given list reference as is; entries supplied this way are not
                // upper-cased, while add and remove always compare against upper-cased input.
                this.excludedEDomains = value;
            }
            get { return this.excludedEDomains; }
        }

        private string excludedEDomainsErrorCd;

        /// <summary>
        /// Error code for Excluded E Domains validation.
        /// </summary>
        public string ExcludedEDomainsErrorCd
        {
            set { this.excludedEDomainsErrorCd = value; }
            get { return this.excludedEDomainsErrorCd; }
        }



        public DomainExclusionOptions()
        {
            this.excludedEDomains = new List<string>();
        }

        /// <summary>
        /// Adds an excluded e-domain
        /// </summary>
        public bool AddExcludedEDomain(string EDomain)
        {
            // Cleared first so an earlier failure does not linger; the checks run in the order
            // empty, invalid syntax, duplicate, and the first one that fails sets the message and
            // returns false.
            this.excludedEDomainsErrorCd = null;

            if (string.IsNullOrEmpty(EDomain))
            {
                this.excludedEDomainsErrorCd = Properties.Resources.GARRORIX_EDomainEmpty;
                return false;
            }

            if (!CommonUtilities.IsValidDomainName(EDomain))
            {
                this.excludedEDomainsErrorCd = Properties.Resources.GARRORIX_EDomainInvalid;
                return false;
            }

            // The comparison is on the upper-cased form, so "example.com" and "EXAMPLE.COM" count
            // as the same entry; the null guard covers a list cleared through the setter.
            if (this.excludedEDomains != null && this.excludedEDomains.Contains(EDomain.ToUpper()))
            {
                this.excludedEDomainsErrorCd = Properties.Resources.GARRORIX_EDomainDuplicate;
                return false;
            }

            if (this.excludedEDomains == null)
            {
                this.excludedEDomains = new List<string>();
            }

            // Each entry is kept upper-cased, which is what the Contains checks in both methods
            // rely on.
            this.excludedEDomains.Add(EDomain.ToUpper());
            this.excludedEDomainsErrorCd = string.Empty;
            return true;
        }

        /// <summary>
        /// Removes an excluded e-domain
        /// </summary>
        public bool RemoveExcludeEDomain(string EDomain)
        {
            // Returns false and leaves the error string untouched when the input is null, the list
            // is null or no upper-cased match exists; List.Remove drops only the first matching
            // entry.
            if (EDomain != null && this.excludedEDomains != null && this.excludedEDomains.Contains(EDomain.ToUpper()))
            {
                this.excludedEDomains.Remove(EDomain.ToUpper());
                this.excludedEDomainsErrorCd = string.Empty;
                return true;
            }
            return false;
        }

    }
}
