/*
 * Content item whose only added member is an array of document references.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IImmutableDocList : IContent
    {
        #region Properties

        IDocumentRef[] Childern { get; }

        #endregion Properties
    }
}
