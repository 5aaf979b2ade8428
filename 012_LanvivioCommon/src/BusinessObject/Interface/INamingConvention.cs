/*
 * Exposes a naming rule as text together with its string identifier.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface INamingConvention : IBusinessObject
    {
        string NameRuleId { get; }
        string NameRule { get; }
    }
}
