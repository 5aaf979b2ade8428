/*
 * Checks the two lookups that turn a file's MIME type or extension into the type name shown to
 * users. A MIME type that is known wins, otherwise the extension decides, and with neither the
 * result is the word unknown.
 */
using Lanvivio.Common;
using Xunit;

namespace Common.Tests
{
    public class DisplayTypeTests
    {
        [Fact]
        public void KnownMimeTypeGivesItsDisplayName()
        {
            // The MIME type is padded and in mixed case, so matching must trim and ignore case;
            // the fallback extension is not used once the type matches.
            Assert.Equal("PDF Document", MimeTypeToDisplayType.GetDocumentFileExtension(" Application/PDF ", "txt"));
        }

        [Fact]
        public void UnmappedMimeTypeFallsBackToTheExtension()
        {
            // The extension gives the same name with or without a leading dot, and an unknown MIME
            // type makes no difference.
            Assert.Equal("DWG File", MimeTypeToDisplayType.GetDocumentFileExtension("application/acad", ".dwg"));
            Assert.Equal("DWG File", MimeTypeToDisplayType.GetDocumentFileExtension("unknown/unknown", "dwg"));
        }

        [Fact]
        public void NoMimeTypeAndNoExtensionIsUnknown()
        {
            Assert.Equal("unknown", MimeTypeToDisplayType.GetDocumentFileExtension(null));
        }

        [Fact]
        public void UnmappedExtensionIsNamedAfterItself()
        {
            Assert.Equal("MS Word Document", ExtensionToDisplayType.GetExtensionToDisplayType("DOCX"));
            Assert.Equal("DWG File", ExtensionToDisplayType.GetExtensionToDisplayType("dwg"));
            Assert.Equal("unknown", ExtensionToDisplayType.GetExtensionToDisplayType(""));
        }
    }
}
