/*
 * Holds the input XML file name, the input XML directory and a high-priority directory, each with
 * an error code holding a resource message or null. The name setter always stores its value and
 * flags characters that are invalid in file names. InputXMLPath stores a value only when every
 * check passes, but HiPriorityXMLPath stores its value first and then validates it. The two paths
 * are compared case-insensitively against each other, each against the other's current value, so
 * setting one never rechecks the other.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class InputXMLOptions : IInputXMLOptions, IConfigOption
    {
        private string inputXMLName;

        private string inputXMLPath;

        private string hiPriorityXMLPath;

        #region Error Events

        private string inputXMLNameErrorCd;

        private string inputXMLPathErrorCd;

        private string hiPriorityXMLPathErrorCd;

        #endregion Error Events

        /// <summary>
        /// Name of the Input XML File.
        /// </summary>
        public string InputXMLName
        {
            set
            {
                // Stored before checking; null or empty gives no error, so the name is optional at
                // this level.
                this.inputXMLName = value;

                this.inputXMLNameErrorCd = null;
                if (!string.IsNullOrEmpty(inputXMLName))
                {
                    // Any character from the platform's invalid file-name set flags the name;
                    // "a/b.xml" fails because '/' is in that set on every platform.
                    if (value.IndexOfAny(invalidFileChars) >= 0)
                    {
                        this.inputXMLNameErrorCd = Properties.Resources.GARRORIX_InputXMLInvalidChars;
                    }
                }
            }
            get
            {
                return this.inputXMLName;
            }
        }

        /// <summary>
        /// Path for the Input XML file
        /// </summary>
        public string InputXMLPath
        {
            set
            {
                // The else-if chain records only the first failure: empty, missing, lacking
                // access, or the same as the high-priority path.
                this.inputXMLPathErrorCd = null;
                if (string.IsNullOrEmpty(value))
                {
                    this.inputXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathEmpty;
                }
                else if (!new DirectoryInfo(value).Exists)
                {
                    this.inputXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathAccessDenied;
                }
                else if (!(CommonUtilities.HasWriteAccess(value)
                            && CommonUtilities.HasReadAccess(value)))
                {
                    this.inputXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathAccessDenied;
                }
                else if (string.Compare(this.hiPriorityXMLPath, value, true) == 0)
                {
                    this.inputXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathSame;
                }

                if (string.IsNullOrEmpty(this.inputXMLPathErrorCd))
                {
                    // Only a valid value is stored; a rejected one leaves the previous path in
                    // place while the error code reports it.
                    this.inputXMLPath = value;
                }
            }
            get
            {
                return this.inputXMLPath;
            }
        }

        /// <summary>
        /// Path fo the High Priority XML Path
        /// </summary>
        public string HiPriorityXMLPath
        {
            set
            {
                // Unlike InputXMLPath, the value is stored before validation, so an invalid path
                // still replaces the old one.
                this.hiPriorityXMLPath = value;
                this.hiPriorityXMLPathErrorCd = null;
                if (string.IsNullOrEmpty(this.hiPriorityXMLPath))
                {
                    this.hiPriorityXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathEmpty;
                    return;
                }

                if (!new DirectoryInfo(this.hiPriorityXMLPath).Exists)
                {
                    this.hiPriorityXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathAccessDenied;
                    return;
                }

                if (!(CommonUtilities.HasWriteAccess(this.hiPriorityXMLPath)
                    && CommonUtilities.HasReadAccess(this.hiPriorityXMLPath)
                    ))
                {
                    this.hiPriorityXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathAccessDenied;
                    return;
                }

                // Same case-insensitive comparison against the current input path; a null
                // inputXMLPath never matches a non-empty value.
                if (string.Compare(this.hiPriorityXMLPath, this.inputXMLPath, true) == 0)
                {
                    this.hiPriorityXMLPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathSame;
                }
            }
            get
            {
                return this.hiPriorityXMLPath;
            }
        }

        /// <summary>
        /// Error code for the InputXMLName validation.
        /// </summary>
        public string InputXMLNameErrorCd
        {
            set { this.inputXMLNameErrorCd = value; }
            get { return this.inputXMLNameErrorCd; }
        }

        /// <summary>
        /// Error code for the InputXMLPath validation.
        /// </summary>
        public string InputXMLPathErrorCd
        {
            set { this.inputXMLPathErrorCd = value; }
            get { return this.inputXMLPathErrorCd; }
        }

        /// <summary>
        /// Error code for the HiPriorityXMLPath validation.
        /// </summary>
        public string HiPriorityXMLPathErrorCd
        {
            set { this.hiPriorityXMLPathErrorCd = value; }
            get { return this.hiPriorityXMLPathErrorCd; }
        }

        // I don't think we should allow \ / : * ? < > | for any of the input XML file
        private static char[] invalidFileChars = Path.GetInvalidFileNameChars();
    }
}
