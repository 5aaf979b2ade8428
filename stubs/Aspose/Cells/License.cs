// Stands in for Aspose.Cells.License.
namespace Aspose.Cells
{
    /// <summary>
    /// Applies a licence file; throws when the file cannot be found.
    /// </summary>
    public class License
    {
        public void SetLicense(string licenseName)
        {
            LicenseFile.Find(licenseName);
        }
    }
}
