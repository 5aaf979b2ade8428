namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Marks the business objects of the file split (distribution) feature.
    /// </summary>
    public interface IFileSplitBusinessObject
    {
    }
}
