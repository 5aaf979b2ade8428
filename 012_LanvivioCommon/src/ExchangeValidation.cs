/*
 * Length limits for exchange names, descriptions and alert notes.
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
