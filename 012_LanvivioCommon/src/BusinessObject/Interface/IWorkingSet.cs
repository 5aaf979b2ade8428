/*
 * Describes a working set by id, description and WorkingSetType, with its child business objects
 * returned as an array.
 */
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IWorkingSet : IBusinessObject
    {
        #region Properties

        IBusinessObject[] GetChildrens();


        string WorkingSetId { get; }
        string Description { get; }
        WorkingSetType WorkingSetType { get; }
        #endregion Properties
    }
}
