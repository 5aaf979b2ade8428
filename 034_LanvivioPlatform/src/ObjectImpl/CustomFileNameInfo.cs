using System;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Holds information about a file - it's current and proposed names/extensions.
    /// </summary> 
    [Serializable]
    public class CustomFileNameInfo
    {
        private string m_name;
        private string m_extension;
        private string m_directoryName;

        /// <summary>
        /// Creates a new instance of CustomFileNameInfo from another instance.
        /// </summary>
        /// <param name="info">Object in which the file location is stored in the ToString() function.</param>      
        /// <exception cref="System.ArgumentNullException">Thrown if info is null.</exception>
        /// <exception cref="System.InvalidOperationException">Thrown if info.Extension is not an empty string.</exception>
        public CustomFileNameInfo(FileInfo info)
        {
            // The name must contain a period, and FileInfo.Extension must be empty, or the
            // constructor throws.
            if (info == null)
                throw new ArgumentNullException("info", "Argument cannot be null.");
            if (!info.Name.Contains("."))
                throw new InvalidOperationException("Filename doesn't contain a period.");
            if (info.Extension != String.Empty)
                throw new InvalidOperationException(
                    "FileInfo.Extension is not blank. Use a regular FileInfo object rather than CustomFileNameInfo.");

            // For example, "a.b.tmp" gives the name "a.b" and the extension ".tmp".
            int i = info.Name.LastIndexOf(".");

            m_extension = info.Name.Substring(i);
            m_name = info.Name.Substring(0, i);

            // The directory is taken from the full ToString text; when there is no backslash,
            // DirectoryName stays null.
            i = info.ToString().LastIndexOf("\\");
            if (i == -1)
            {
                m_directoryName = null;
            }
            else
            {
                m_directoryName = info.ToString().Substring(0, i + 1);
            }

        }

        /// <summary>
        /// Gets or sets the name of the file, without the extension.
        /// </summary>        
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Gets or sets the proposed extension of the file, including the "." prefix.
        /// </summary>        
        public string Extension
        {
            get
            {
                return m_extension;
            }
            set
            {
                m_extension = value;
            }
        }

        /// <summary>
        /// Gets or sets the directory that holds the file.
        /// </summary>        
        /// <remarks>If the file has no containing directory, this is set to null.</remarks>
        public string DirectoryName
        {
            get
            {
                return m_directoryName;
            }
            set
            {
                m_directoryName = value;
            }
        }
    }
}
