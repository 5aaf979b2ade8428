/*
 * Adapts a MappingField for a data-bound view. It passes through the field's names, required flag
 * and error code, lets the view write the import field name back, and reports errors through
 * IDataErrorInfo. Error codes are localized only when one is present, and only the ImportField
 * column carries a column-level error.
 */
using System;
using System.ComponentModel;
using System.Text;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;

namespace ParticipantManager.Presenters.BulkJob
{
    public class IUIMappingField : IUIObject, IDataErrorInfo
    {
        private MappingField m_field;

        public IUIMappingField(MappingField field)
        {
            m_field = field;
        }

        public MappingField MapField
        {
            get { return m_field; }
        }

        public string ErrorCode
        {
            get
            {
                return m_field.ErrorCode;
            }
        }

        public string ILField
        {
            get { return m_field.ILField; }
        }

        public string ILDisplayField
        {
            get
            {
                return GetLocalizedName(m_field.ILField);
            }
        }

        public string ImportField
        {
            get
            {
                return m_field.ImportField;
            }
            set
            {
                // Writes straight to the wrapped MappingField, so anyone holding it, for example
                // through MapField, sees the change.
                m_field.ImportField = value;
            }
        }


        public bool IsRequired
        {
            get { return m_field.IsRequired; }
        }

        public string ShowRequired
        {
            get
            {
                string strReq = "";
                // Required fields show an asterisk; all other fields show an empty string.
                if (IsRequired)
                {
                    strReq = "*";
                }
                return strReq;
            }
        }

        /// <summary>
        /// Indicates an error has occurred with this object.  
        /// Returns an error message indicating what is wrong with this object. 
        /// The default is an empty string ("").
        /// </summary>
        public string Error
        {
            get
            {
                if (!string.IsNullOrEmpty(ErrorCode))
                    return ILResources.GetString(ErrorCode);

                return string.Empty;
            }
        }


        /// <summary>
        /// Returns an error message indicating what is wrong with the specified property. 
        /// The default is an empty string ("").
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Only the ImportField column gets the localized error, so a bound grid marks that
                // column alone.
                if (columnName == "ImportField" && !string.IsNullOrEmpty(ErrorCode))
                    return ILResources.GetString(ErrorCode);

                return string.Empty;
            }
        }

        private string GetLocalizedName(string sourcefieldName)
        {
            var strName = string.Empty;

            if (!String.IsNullOrEmpty(sourcefieldName))
            {
                // Builds the resource key by removing spaces and adding the ILField_ prefix. For
                // example, "First Name" becomes the key ILField_FirstName.
                strName = ILResources.GetString(String.Format("ILField_{0}", String.Format(sourcefieldName.Replace(" ", String.Empty))));
            }

            // When the lookup gives null or empty, the raw field name is shown instead; a null or
            // empty name is returned unchanged.
            if (!String.IsNullOrEmpty(strName))
                return strName;

            return sourcefieldName;
        }
    }
}
