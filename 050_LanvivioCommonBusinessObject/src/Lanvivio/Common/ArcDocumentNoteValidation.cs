/*
 * Maximum length allowed for a document note, held as a long.
 */
namespace Lanvivio.Common
{
    public static class ArcDocumentNoteValidation
    {
        public static long Length = 4000;
    }
} 
