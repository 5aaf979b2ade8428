using System.Text.RegularExpressions;

namespace Lanvivio.Common.Utilities.FolderSync
{
    public static class ContentNameUtil
    {
        private static readonly Regex suffixPattern = new Regex(@"^(.*) \(\d+\)$");

        /// <summary>
        /// The name without the " (n)" suffix that tells apart items of the same name in one folder:
        /// "Report (3)" gives "Report", "Report" stays "Report", and null stays null.
        /// </summary>
        public static string ExtractName(string name)
        {
            if (name == null)
            {
                return null;
            }
            Match match = suffixPattern.Match(name);
            return match.Success ? match.Groups[1].Value : name;
        }
    }
}
