// Stands in for Aspose.Cells.LoadOptions.
namespace Aspose.Cells
{
    /// <summary>
    /// Says how a file is read.
    /// </summary>
    public class LoadOptions
    {
        public LoadOptions(LoadFormat loadFormat)
        {
            this.LoadFormat = loadFormat;
        }

        public LoadFormat LoadFormat { get; private set; }
    }
}
