using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A working set is a named group of business objects read through GetChildrens.
    /// </summary>
    public interface IWorkingSet : IBusinessObject
    {
        ///<summary>
        /// Gets the childrens in the Working Set
        ///</summary>
        IBusinessObject[] GetChildrens();
        /// <summary>
        /// WorkingSetId identifies the set; Description is free text and not a key.
        /// </summary>
        string WorkingSetId { get; }
        string Description { get; }
   
        /// <summary>
        /// Gets the Working Set Type
        /// </summary>
        WorkingSetType WorkingSetType { get; }

    }
}
