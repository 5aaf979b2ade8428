using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface.Tags
{
    /// <summary>
    /// This interface specifies the properties and methods to be implemented by Tag business object.
    /// </summary>
    public interface ITag : IBusinessObject
    {
        /// <summary>
        /// Gets the ID in which this tag is present.
        /// </summary>
        string CollectionId { get; }
        /// <summary>
        /// Gets the tag Id.
        /// </summary>
        string TagId { get; }
        /// <summary>
        /// Gets the name of the tag.
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// Gets, whether this tag is a leaf node or not.
        /// </summary>
        bool IsLeaf { get; }
    }
}
