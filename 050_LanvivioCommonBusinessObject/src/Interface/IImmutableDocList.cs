/*
 * Content item whose children are document references, exposed only as a read-only array.
 */
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IImmutableDocList : IContent, IBusinessObject
    {
        IDocumentRef[] Childern { get; }
    }
}
