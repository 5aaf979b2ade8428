/*
 * Minimal user group view exposing only its current id and name.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IUserGroup : IBusinessObject
    {
        #region Properties

        string CurrentID { get; }
        string Name { get; }

        #endregion Properties
    }
}
