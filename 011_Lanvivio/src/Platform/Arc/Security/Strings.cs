namespace Lanvivio.Platform.Arc.Security
{
    /// <summary>
    /// Resource keys of the texts used when content is made on the user's behalf.
    /// </summary>
    public static class Strings
    {
        public const string TC_PLACEHOLDER = "TC_PLACEHOLDER";
    }
}
