/*
 * Footer content made of image and text items. Each update method targets one item by order
 * number, sets a path, URL or text, and returns a WSBResponse. Editable is exposed alongside them.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IFooterData : IBusinessObject
    {
        bool Editable { get; }

        FooterImageData[] GetFooterImageData();
        FooterTextData[] GetFooterTextData();

        WSBResponse UpdateImage(string footerImagePath, int orderNumber);

        WSBResponse UpdateImageURL(string footerImageURL, int orderNumber);

        WSBResponse UpdateText(string footerText, int orderNumber);

        WSBResponse UpdateTextURL(string footerTextURL, int orderNumber);
    }
}
