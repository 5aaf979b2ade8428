using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanvivio.Common.BusinessObject
{    
    /// <summary>
    /// Stores Publication preferences provided by user as part visual preferences for themselves.
    /// </summary>
    [Serializable]
    public class PublicationPreferences
    {
        #region Public Properties

        /// <summary>
        /// Gets/sets indicates whether to create a separate workspace for each file or all selected 
        /// files added while creating publication
        /// This will be used when multriple files gets selcted to create a publication
        /// When this property value is true, that means to create a separte publication for each files selected
        /// When this property value is false, that means create all publication with the selected files.
        /// </summary>
        public bool CreatePublicationForEachFile
        {
            // Both flags default to false, and nothing here keeps them consistent with each other.
            set { this.createPublicationForEachFile = value; }
            get { return this.createPublicationForEachFile; }
        }
       
        /// <summary>
        /// Gets/sets indicates whether to create a all the publications with selected files,
        /// or only one publication with individual file
        /// When this property value is true, that means to create a  all publications with selected files
        /// when this property value is false, that means to create a publication with individual file
        /// This may resulted to create multple publication with individual file each time.
        /// </summary>
        public bool CreatePublicationWithAllFiles
        {
            set { this.createPublicationWithAllFiles = value; }
            get { return this.createPublicationWithAllFiles; }
        }
        #endregion
        #region Private Fields
        /// <summary>
        /// Specifies whether to create a separate workspace for each file or all selected 
        /// files
        /// </summary>
        bool createPublicationWithAllFiles;
        /// <summary>
        /// Specifies whether to create a separate workspace/publication for each file 
        /// </summary>
       bool createPublicationForEachFile ;
        #endregion
    }
}
