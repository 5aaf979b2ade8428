/*
 * Declares a business object that carries only a read-only identifier and a name.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IUserGroup : IBusinessObject
    {
        string CurrentID { get; }
        string Name { get; }
    }
}
