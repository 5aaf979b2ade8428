/*
 * Naming rule business object exposing the rule's id and its rule text as strings.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface INamingConvention : IBusinessObject
    {
        string NameRuleId { get; }

        string NameRule { get; }
    }
}
