/*
 * Config option holding a list of excluded domains and its error code; the add and remove methods
 * each take one domain string and return a bool.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using System.Collections.Generic;
    using Lanvivio.Common;

    public interface IDomainExclusion : IConfigOption

    {
        List<string> ExcludedEDomains { get; set; }

        string ExcludedEDomainsErrorCd { get; set; }

        bool AddExcludedEDomain(string EDomain);

        bool RemoveExcludeEDomain(string EDomain);
    }
}
