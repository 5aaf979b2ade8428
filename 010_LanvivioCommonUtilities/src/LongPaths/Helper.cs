using System.IO;

namespace Lanvivio.Common.Utilities.LongPaths
{
    /// <summary>
    /// long path name support
    /// </summary>
    public class Helper
    {
        private static int MAX_PATH_LIMIT = 250;
        /// <summary>
        /// This is a verbatim string, so it holds the four characters \\?\ as written.
        /// </summary>
        private static string LongPathPrefix = @"\\?\";
        /// <summary>
        /// check if we have long path or not
        /// </summary>
        public static bool IsLongPath(string path)
        {
            bool result = false;
            // Null or empty input returns false before GetFullPath is called, since GetFullPath
            // throws on either.
            if (!string.IsNullOrEmpty(path))
            {
                //get the abosulte path on filesystem 
                path = Path.GetFullPath(path);
                //100% manual test winxp  hence we are setting the limit to 255-5=250 if path>limit we are adding long prefix
                if (path.Length > MAX_PATH_LIMIT)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// get the full path
        /// </summary>
        public static string GetFullPath(string path)
        {
            //get the full path takes care of '..'
            return Path.GetFullPath(path);
        }
        /// <summary>
        /// get the particuar long path
        /// </summary>
        public static string GetLongPath(string path)
        {
            //get the full path takes care of '..'
            path = Path.GetFullPath(path);
            // Only paths longer than the limit get the prefix, so a 250-character path stays plain
            // and a 251-character one is prefixed. A path that already has the prefix is left as
            // it is, so it is never added twice.
            if (path.Length > MAX_PATH_LIMIT && !path.StartsWith(LongPathPrefix))
            {
                //add the '\\?\'
                return AddLongPathPrefix(path);
            }
            return path;
        }

        private static string AddLongPathPrefix(string path)
        {
            if (path.StartsWith(@"\\"))
            {
                return string.Concat(LongPathPrefix, "UNC", path.Substring(1));
            }
            return string.Concat(LongPathPrefix, path);

        }



    }

}
