namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A reference to a document held in a document list.
    /// </summary>
    public interface IDocumentRef
    {
    }
}
