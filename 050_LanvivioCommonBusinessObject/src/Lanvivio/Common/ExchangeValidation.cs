/*
 * Length limits for an exchange's name, its description and its alert note.
 */
namespace Lanvivio.Common
{
    public static class ExchangeValidation
    {
        public static int NameMaxLength = 100;
        public static int DescriptionMaxLength = 1000;
        public static int AlertNoteLength = 2500;
    }
}
