using System.Collections.Generic;

namespace Lanvivio.Common.Utilities
{
    public class ServerWSBErrorCodeMap
    {
        /// <summary> Server Error code Dictionary </summary>
        private static Dictionary<string, string> serverCodeMap;

        /// <summary>
        /// Loads the server error code mappings into the dictionary
        /// </summary>
        private static void loadDictionary()
        {
            // The map is rebuilt on every lookup. Keys are matched as whole strings, so "3-1" and
            // "3-1-3" are separate entries with no prefix matching.
            serverCodeMap = new Dictionary<string, string>();
            serverCodeMap.Add("1", "1010");
            serverCodeMap.Add("3-1-3", "2010");
            serverCodeMap.Add("3-1", "3010");
        }

        /// <summary>
        /// Get ServerCode from Dictionary
        /// </summary>
        /// <param name="serverErrorCode"></param>
        /// <returns> string </returns>
        public static string getErrorCodeFromDictionary(string serverErrorCode)
        {
            // Rebuilding here means each call sees only the three entries above. Changes made
            // elsewhere to serverCodeMap do not carry over to the next call.
            loadDictionary();

            string errorCode = string.Empty;

            // The lookup is exact and case-sensitive. A null serverErrorCode makes ContainsKey
            // throw ArgumentNullException.
            if (serverCodeMap.ContainsKey(serverErrorCode))
            {
                errorCode = serverCodeMap[serverErrorCode];
            }
            else
            {
                serverCodeMap.TryGetValue("000000", out errorCode);
                errorCode = errorCode ?? string.Empty;
            }

            return errorCode;
        }
    }
}
