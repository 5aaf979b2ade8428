/*
 * A serializable action carrying a list of organization strings in an auto-property that starts
 * null until set.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CrmOrganizationActionCreateOrganizationsCache : AbstractAction
    {
        public List<string> CrmOrganizationList { get; set; }

        public CrmOrganizationActionCreateOrganizationsCache(ObjectId id) : base(id)
        {
        }
    }
}
