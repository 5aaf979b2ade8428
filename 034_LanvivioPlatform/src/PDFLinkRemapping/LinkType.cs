/*
 * Declares two link kinds. PdfInternal is zero, so it is the default value.
 */
namespace Lanvivio.Platform.PDFLinkRemapping
{
    public enum LinkType { PdfInternal, XmlInternal };
}
