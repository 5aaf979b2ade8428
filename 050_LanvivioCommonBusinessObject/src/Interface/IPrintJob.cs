namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A bulk operation job that prints the documents of a download job.
    /// </summary>
    public interface IPrintJob : IBulkOperationJob, IBulkJob, IBusinessObject
    {
    }
}
