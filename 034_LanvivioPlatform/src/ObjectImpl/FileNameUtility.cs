/*
 * Holds path-length limits, characters disallowed in file names and a reserved-word list loaded
 * from resources, alongside two static entry points for file names. In the code here, both entry
 * points hand their input back unchanged, and CheckAdjustFilename only rejects a null or empty
 * path with an InvalidOperationException.
 */
using System;
using System.Security.Permissions;


using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.Interface;
using System.Collections.Generic;
using System.Security;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable()]
public class FileNameUtility
    {
    
        
        
        /// <summary>
        /// Maximum Characters allowed for Excel
        /// </summary>
        private const int MAX_PATH_LEN_EXCEL = 218;

        /// <summary>
        /// Maximum Characters allowed for Power Point
        /// </summary>
        private const int MAX_PATH_LEN_POWERPOINT = 258;

        /// <summary>
        /// Maximum Characters allowed for Word
        /// </summary>
        private const int MAX_PATH_LEN_WORD = 254;

        /// <summary>
        /// Maximum Characters allowed for .Net
        /// </summary>
        private const int MAX_PATH_LEN_DOTNET = 260;

        private const string INVALID_CHARACTERS = @"\/*?<>|:";

        private static String REPLACEMENT_CHARACTER = "-";

        private static readonly char[] m_invalidChars = INVALID_CHARACTERS.ToCharArray();

        /// <summary>
        /// Loaded from resources when the type is first used; it must stay declared above
        /// m_reservedWords, because static fields initialize in textual order and the split below
        /// would otherwise run on null and fail the type initializer.
        /// </summary>
        private static readonly string RESERVED_WORDS = ILResources.GetString("DW_WindowsReservedWords");

        private static readonly List<String> m_reservedWords = new List<String>(RESERVED_WORDS.Split(','));

    
    
        public static string GetTruncatedPrintViewFileName(string path, string fileName)
        {
            // Returns the name as given; path plays no part in the result.
            return fileName;          
        }


        public static string CheckAdjustFilename(string path, string destinationPath, bool isPathIndexed)
        {
            // Only null or empty is rejected, and the message text comes from resources;
            // destinationPath and isPathIndexed do not affect the outcome.
            if (string.IsNullOrEmpty(path))
            {
                throw new System.InvalidOperationException(ILResources.GetString("DW_PathError"));
            }
            return path;
        }
}
}
