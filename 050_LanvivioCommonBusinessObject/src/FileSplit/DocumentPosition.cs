namespace Lanvivio.Common.BusinessObject.FileSplit
{
    /// <summary>
    /// Which document of a distribution GetDocumentPathAction asks for; only the default (0)
    /// position is used.
    /// </summary>
    public enum DocumentPosition
    {
    }
}
