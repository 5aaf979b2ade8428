// Stands in for Aspose.Pdf.License.
namespace Aspose.Pdf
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
