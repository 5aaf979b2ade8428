/*
 * Holds the download directory, the action taken when a file fails to download and whether
 * byte-range downloads are used. The path setter always stores its value and records a resource
 * message when the path is empty, missing or lacks read and write access. Serialization is custom:
 * GetObjectData writes three values under their property names. The deserializing constructor
 * reads the older field-name keys first and falls back to the property-name keys, so data written
 * under either naming loads.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using GARRORIX.AdminSettings.Platform.Interfaces;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    /// <summary>
    /// FileDownloadOptions class
    /// </summary>
    [Serializable]
    public class FileDownloadOptions : IFileDownloadOptions, IConfigOption, ISerializable
    {
        /// <summary>
        /// Downloads directory
        /// </summary>
        private string downloadPath = "C:\\";

        /// <summary>
        /// Downlaod Path error Cd
        /// </summary>
        private string downloadPathErrorCd;

        public string FileDownloadPath
        {
            set
            {
                // The value is kept even when validation fails; only the error code shows a
                // rejected path, and each check returns on its first failure.
                this.downloadPath = value;

                this.downloadPathErrorCd = null;
                if (string.IsNullOrEmpty(this.downloadPath))
                {
                    this.downloadPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathEmpty;
                    return;
                }

                // A directory that does not exist is reported with the access-denied message
                // rather than the empty-path one.
                if (!new DirectoryInfo(this.downloadPath).Exists)
                {
                    this.downloadPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathAccessDenied;
                    return;
                }

                // Both write and read access are required; lacking either one sets the
                // access-denied message.
                if (!(CommonUtilities.HasWriteAccess(this.downloadPath)
                    && CommonUtilities.HasReadAccess(this.downloadPath)))
                {
                    this.downloadPathErrorCd = Properties.Resources.GARRORIX_InputXMLPathAccessDenied;
                }
            }
            get
            {
                return this.downloadPath;
            }
        }

        public string FileDownloadErrorCd
        {
            set { this.downloadPathErrorCd = value; }
            get { return this.downloadPathErrorCd; }
        }

        /// <summary>
        /// File Error option in case there was an error downloading files
        /// </summary>
        private FileErrOptions m_fileErrOption;
        public FileErrOptions FileErrorOption
        {
            set
            {
                this.m_fileErrOption = value;
            }

            get { return this.m_fileErrOption; }
        }

        /// <summary>
        /// Save downloaded file byte wise. For better performance for large sized file downloads.
        /// </summary>
        private bool m_byteRangeDownloadSupport = true;
        public bool ByteRangeDownloadSupport
        {
            set
            {
                this.m_byteRangeDownloadSupport = value;
            }
            get
            {
                return this.m_byteRangeDownloadSupport;
            }
        }

        #region ISerializable Implementation

        /// <summary>
        /// Used for new instances; the field initializers supply "C:\\" as the path and true for
        /// byte-range support.
        /// </summary>
        public FileDownloadOptions()
        {
            // Nothing to do here.
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        private FileDownloadOptions(SerializationInfo si, StreamingContext sc)
        {
            // Tries the older key "downloadPath" first, then "FileDownloadPath", which
            // GetObjectData writes; if both come back empty, the "C:\\" initializer value stays.
            string oldDowanloadPath = PersistenceUtility.GetStringPropertyValue(si, "downloadPath");

            // Serialization change
            if (string.IsNullOrEmpty(oldDowanloadPath))
            {
                oldDowanloadPath = PersistenceUtility.GetStringPropertyValue(si, "FileDownloadPath");
            }

            if (!string.IsNullOrEmpty(oldDowanloadPath))
            {
                // Assigned to the field directly, bypassing the setter, so a loaded path is not
                // revalidated and the error code stays null.
                this.downloadPath = oldDowanloadPath;
            }

            var isByetRangeSupport = PersistenceUtility.GetBoolPropertyValue(si, "m_byteRangeDownloadSupport");

            if (!isByetRangeSupport.HasValue)
            {
                // Runs only when the older key is absent; a value written under
                // "ByteRangeDownloadSupport" or a default of true is then used.
                isByetRangeSupport = PersistenceUtility.SetSerializedBoolValue(si, "ByteRangeDownloadSupport", true);
            }
            // A missing value counts as true, so byte-range support is on unless a stored false is
            // found.
            this.m_byteRangeDownloadSupport = !isByetRangeSupport.HasValue || isByetRangeSupport.Value;

            // Fail serves as both the default and the fallback signal: whether Fail was stored or
            // defaulted under the older key, the newer "FileErrorOption" key is read, again
            // defaulting to Fail.
            this.m_fileErrOption = (FileErrOptions)PersistenceUtility.GetEnumPropertyValue(si, "m_fileErrOption", typeof(FileErrOptions), FileErrOptions.Fail);

            if (this.m_fileErrOption == FileErrOptions.Fail)
            {
                this.m_fileErrOption = (FileErrOptions)PersistenceUtility.GetEnumPropertyValue(si, "FileErrorOption", typeof(FileErrOptions), FileErrOptions.Fail);
            }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo si, StreamingContext sc)
        {
            // Writes through the getters under the property names; the error code is not saved, so
            // it is null after a reload.
            si.AddValue("FileDownloadPath", this.FileDownloadPath);
            si.AddValue("FileErrorOption", this.FileErrorOption);
            si.AddValue("ByteRangeDownloadSupport", this.ByteRangeDownloadSupport);
        }        
        #endregion ISerializable Implementation
    }
}
