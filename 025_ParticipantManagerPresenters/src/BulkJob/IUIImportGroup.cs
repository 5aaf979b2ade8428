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
    /// Grid row for an imported group. It exposes the import's error codes through IDataErrorInfo
    /// so the grid can mark bad rows.
    /// </summary>
    public class IUIImportGroup : IUIWorkspaceUserGroup, IDataErrorInfo
    {
        private IImportResult m_importData;

        public IUIImportGroup(IWorkspaceUserGroup group, IImportResult idata): base(group)
        {
            this.m_importData = idata;
        }

        public string ErrorCode
        {
            // Each error code is localized and ends with a newline, so two codes give
            // "msgA\nmsgB\n". With no codes, the result is an empty string, which means no error.
            get
            { 
                string strError = string.Empty;
                string[] errorCodes = m_importData.GetErrorCodes(Group);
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
            // Only the "Validate" column reports an error, and every other column is always valid.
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
