namespace Lanvivio.Common
{
    /// <summary>
    /// Rules for the option values of a list custom field: length limit, forbidden characters and
    /// two forbidden strings. The limits follow CustomFieldLabelValidation.
    /// </summary>
    public static class CustomFieldOptionaValueValidation
    {
        public static int Length = 255;
        public static char[] NotAllowedChars = new char[] { ',', ':', '*', '"', '<', '>', '&', '?', '|', '%' };
        public static string NotAllowedStr = @"\";
        public static string NotAllowedStr2 = "//";
    }
}
