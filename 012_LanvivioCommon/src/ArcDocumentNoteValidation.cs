/*
 * Holds one public length limit of 4000 for archive document notes.
 */
namespace Lanvivio.Common
{
    public static class ArcDocumentNoteValidation
    {
        public static long Length = 4000;
    }
}
