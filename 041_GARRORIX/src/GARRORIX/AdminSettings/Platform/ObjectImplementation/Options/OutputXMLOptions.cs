/*
 * Holds the output directory, the naming options and static names for the valid and invalid output
 * files, and settings for removing old output files. Each validating setter stores the trimmed
 * value, then writes a resource message, or null or empty for no error, into the matching error
 * code. The option setters can clear a name error, but they never revalidate a name. Order
 * matters: InvalidOutputStaticName reads the current invalid-file option and OutputRemoveOldDays
 * reads OutputRemoveOld, so those should be set first.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    /// <summary>
    /// Output XML Generation options
    /// </summary>
    [Serializable]
    public class OutputXMLOptions : IOutputXMLOptions, IConfigOption
    {
        private string outputXMLPath;

        #region Private Error Codes
        private string outputXMLPathErrorCd;

        /// <summary>
        /// Set only by the OutputRemoveOldDays setter or directly through its property.
        /// </summary>
        private string outputRemoveOldDaysErrorCd;
        #endregion Private Error Codes

        private bool removeOld;
        private int removeOldDays;

        /// <summary>
        /// Options to handle output File. 
        /// </summary>
        private GARRORIX.AdminSettings.Platform.Interfaces.OutputOptions validOutputOption = Interfaces.OutputOptions.NotSet;

        private string outputStaticName;
        private string outputStaticNameErrorCd;

        /// <summary>
        /// Each static name sits beside its own error code, which its setter fills.
        /// </summary>
        private string validOutputStaticName;
        private string validOutputStaticNameErrorCd;
        private string invalidOutputStaticName;
        private string invalidOutputStaticNameErrorCd;

        ///// <summary>
        ///// Options to handle output File for Invalid rows. 
        ///// </summary>
        private GARRORIX.AdminSettings.Platform.Interfaces.InvalidOutputFileNameOptions invalidOutputOption = Interfaces.InvalidOutputFileNameOptions.NotSet;

        public OutputXMLOptions()
        {
            // Removal is off for a new instance, and removeOldDays stays at 0.
            this.removeOld = false;
        }

        #region Public Methods
        /// <summary>
        /// Name of the valid output file.
        /// </summary>
        public string ValidOutputStaticName
        {
            set
            {
                // The value must not be null, since Trim is called on it; " out.xml " is stored as
                // "out.xml", and an all-blank value becomes empty and gets the empty-name error.
                this.validOutputStaticName = value.Trim();
                this.validOutputStaticNameErrorCd = null;

                if (!string.IsNullOrEmpty(this.validOutputStaticName))
                {
                    if (value.IndexOfAny(invalidFileChars) >= 0)
                    {
                        this.validOutputStaticNameErrorCd = Properties.Resources.GARRORIX_OutputXMLInvalidChars;
                        return;
                    }
                }
                else
                {
                    this.validOutputStaticNameErrorCd = Properties.Resources.GARRORIX_OutputFileNameEmpty;
                }
            }
            get
            {
                return this.validOutputStaticName;
            }
        }

        /// <summary>
        /// Name of the valid output file.
        /// </summary>
        public GARRORIX.AdminSettings.Platform.Interfaces.OutputOptions ValidOutputStaticOption
        {
            set
            {
                this.validOutputOption = value;
                // default(OutputOptions) is the enum's zero value, so any option not below it
                // clears the valid-name error, even though the stored name is not checked again.
                if (value >= default(Interfaces.OutputOptions))
                {
                    this.validOutputStaticNameErrorCd = string.Empty;
                }
            }
            get
            {
                return this.validOutputOption;
            }
        }

        /// <summary>
        /// Name of the Invalid output file.
        /// </summary>
        public GARRORIX.AdminSettings.Platform.Interfaces.InvalidOutputFileNameOptions InValidOutputStaticOption
        {
            set
            {
                this.invalidOutputOption = value;
                // Only the zero value of the enum clears the invalid-name error; any other option
                // leaves the existing error as it is.
                if (value == default(Interfaces.InvalidOutputFileNameOptions))
                {
                    this.invalidOutputStaticNameErrorCd = string.Empty;
                }
            }
            get
            {
                return this.invalidOutputOption;
            }
        }

        /// <summary>
        /// Name of the Invalid output file.
        /// </summary>
        public string InvalidOutputStaticName
        {
            set
            {
                this.invalidOutputStaticName = value.Trim();
                this.invalidOutputStaticNameErrorCd = null;

                if (!string.IsNullOrEmpty(this.invalidOutputStaticName))
                {
                    if (this.invalidOutputStaticName.IndexOfAny(invalidFileChars) >= 0)
                    {
                        this.invalidOutputStaticNameErrorCd = Properties.Resources.GARRORIX_OutputXMLInvalidChars;
                        return;
                    }
                }
                else if (this.invalidOutputOption == GARRORIX.AdminSettings.Platform.Interfaces.InvalidOutputFileNameOptions.CustomWithTimeStamp)
                {
                    this.invalidOutputStaticNameErrorCd = Properties.Resources.GARRORIX_OutputFileNameEmpty;
                }
            }
            get
            {
                return this.invalidOutputStaticName;
            }
        }

        /// <summary>
        /// Name of Output xml path
        /// </summary>
        public string OutputXMLPath
        {
            set
            {
                // Trimmed and stored before validation, so a rejected path is still kept; null
                // input throws on Trim.
                this.outputXMLPath = value.Trim();

                this.outputXMLPathErrorCd = null;
                if (string.IsNullOrEmpty(this.outputXMLPath))
                {
                    this.outputXMLPathErrorCd = Properties.Resources.GARRORIX_OutputXMLPathEmpty;
                    return;
                }

                // Only write access is checked here; there is no separate check that the directory
                // exists.
                if (!CommonUtilities.HasWriteAccess(this.outputXMLPath))
                {
                    this.outputXMLPathErrorCd = Properties.Resources.GARRORIX_OutputXMLPathAccessDenied;
                }
            }
            get
            {
                return this.outputXMLPath;
            }
        }

        /// <summary>
        /// Error code for the ValidOutputStaticName validation.
        /// </summary>
        public string ValidOutputStaticNameErrorCd
        {
            set { this.validOutputStaticNameErrorCd = value; }
            get { return this.validOutputStaticNameErrorCd; }
        }

        /// <summary>
        /// Error code for the InValidOutputStaticName validation.
        /// </summary>
        public string InvalidOutputStaticNameErrorCd
        {
            set { this.invalidOutputStaticNameErrorCd = value; }
            get { return this.invalidOutputStaticNameErrorCd; }
        }

        /// <summary>
        /// Error code for the Output XML path validation.
        /// </summary>
        public string OutputXMLPathErrorCd
        {
            set { this.outputXMLPathErrorCd = value; }
            get { return this.outputXMLPathErrorCd; }
        }

        /// <summary>
        /// Error code for the OutputRemoveOldDays validation.
        /// </summary>
        public string OutputRemoveOldDaysErrorCd
        {
            set { this.outputRemoveOldDaysErrorCd = value; }
            get { return this.outputRemoveOldDaysErrorCd; }
        }

        /// <summary>
        /// Give access to the Output directory any old file above the days mentioned in Remove Output Directory 
        /// will be deleted during processing.
        /// </summary>
        public bool OutputRemoveOld
        {
            set
            {
                this.removeOld = value;
            }
            get { return this.removeOld; }
        }

        /// <summary>
        /// File's last modified timestamp will be taken into consideration.
        /// </summary>
        public int OutputRemoveOldDays
        {
            set
            {
                this.removeOldDays = value;
                this.outputRemoveOldDaysErrorCd = null;
                // Days are checked only if removal is already on: with OutputRemoveOld true,
                // setting 0 or -5 records the error, and with it false, 0 passes; turning removal
                // on later does not recheck.
                if (this.removeOld && this.removeOldDays <= 0)
                {
                    this.outputRemoveOldDaysErrorCd = Properties.Resources.GARRORIX_OutputInvalidRemoveDays;
                }
            }
            get
            {
                return this.removeOldDays;
            }
        }
        // I don't think we should allow \ / : * ? < > | for any name.
        private static char[] invalidFileChars = Path.GetInvalidFileNameChars();
        #endregion Public Properties
    }
}
