using System;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Logging;

namespace ParticipantManager.Presenters.BulkJob
{
    /// <summary>
    /// Grid row for an imported participant. It exposes the import's error codes for that user
    /// through IDataErrorInfo.
    /// </summary>
    public class IUIImportParticipant: IUIParticipant, IDataErrorInfo
    {
        private IImportResult m_importData;

        public IUIImportParticipant(IWorkspaceUser user, IImportResult idata) : base(user)
        {
            this.m_importData = idata;
        }

        public string ErrorCode
        {
            // Builds one localized line per error code, each followed by a newline. An empty
            // result means the user has no errors.
            get
            {               
                string strError = string.Empty;
                string[] errorCodes = m_importData.GetErrorCodes(User);
                if (errorCodes != null && errorCodes.Length > 0)
                {
                    foreach (string str in errorCodes)
                    {
                        strError += ILResources.GetString(str) + Environment.NewLine;
                    }
                }
                return strError;
            }
        }

        /// <summary>
        /// used for removeUIParticipant to indicate which participants are in error state
        /// </summary>
        public string Validate
        {
            get { return ErrorCode; }
        }

        /// <summary>
        /// Indicates an error has occurred with this object.  
        /// Returns an error message indicating what is wrong with this object. 
        /// The default is an empty string ("").
        /// </summary>
        public string Error
        {
            get { return ErrorCode; }
        }

        /// <summary>
        /// Returns an error message indicating what is wrong with the specified property. 
        /// The default is an empty string ("").
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            // Errors are shown only on the "Validate" column.
            get
            {
                if (columnName == "Validate")
                    return ErrorCode;
                else
                    return string.Empty;
            }
        }
    }
}
