/*
 * Declares footer content as ordered image and text entries with an Editable flag. Each Update
 * call takes an orderNumber choosing the entry it sets and returns a WSBResponse.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IFooterData : IBusinessObject
    {
        #region Properties

        bool Editable { get; }

        #endregion Properties

        #region Methods

        FooterImageData[] GetFooterImageData();

        FooterTextData[] GetFooterTextData();

        WSBResponse UpdateImage(string footerImagePath, int orderNumber);

        WSBResponse UpdateImageURL(string footerImageURL, int orderNumber);

        WSBResponse UpdateText(string footerText, int orderNumber);

        WSBResponse UpdateTextURL(string footerTextURL, int orderNumber);

        #endregion Methods
    }
}
