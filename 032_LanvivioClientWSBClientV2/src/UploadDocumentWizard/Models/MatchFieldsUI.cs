/*
 * Row models for two grids. UIMappingField wraps a MappingField so a grid can edit its import
 * column and show a localized field name and a required marker. UIReviewResult holds one review
 * result row as plain properties. Both implement IDataErrorInfo by turning ErrorCode, a resource
 * key, into text through ILResources, and they report that text only for a column named
 * ImportField.
 */
using System.ComponentModel;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    public class UIMappingField : BaseUI.IUIObject, IDataErrorInfo
    {
        private MappingField m_field;
        /// <summary>
        /// The wrapped field is a shared reference, so setting ImportField here changes the
        /// MappingField returned by MapField.
        /// </summary>
        public UIMappingField(MappingField field)
        {
            m_field = field;
        }
        public MappingField MapField
        {
            get
            {
                return m_field;
            }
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
            get
            {
                return m_field.ILField;
            }
        }

        public string ILDisplayField {
            get {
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
                m_field.ImportField = value;
            }
        }

        public bool IsRequired
        {
            get
            {
                return m_field.IsRequired;
            }
        }

        public string ShowRequired
        {
            get
            {
                if (IsRequired)
                {
                    // Asterisk for required fields and an empty string otherwise, for display in a
                    // grid column.
                    return "*";

                }
                else
                {
                    return "";
                }
            }
        }


        #region IDataErrorInfo
        public string Error
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ErrorCode))
                {
                    return ILResources.GetString(ErrorCode);
                }
                return string.Empty;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the ImportField column reports the error, so the error marker appears on
                // that cell alone.
                if ((columnName == "ImportField") && string.IsNullOrEmpty(ErrorCode) == false)
                {
                    return ILResources.GetString(ErrorCode);
                }
                return string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// Looks up the resource named ILField_ followed by the name with spaces removed. For
        /// example, "Due Date" looks up ILField_DueDate. When that lookup gives null or empty text,
        /// the original "Due Date" is returned, and a null or empty name is returned as it is.
        /// </summary>
        private string GetLocalizedName(string sourcefieldName)
        {
            string localizedName = string.Empty;
            if (!string.IsNullOrEmpty(sourcefieldName))
                localizedName = ILResources.GetString(string.Format("ILField_{0}", string.Format(sourcefieldName.Replace(" ", string.Empty))));
            if (!string.IsNullOrEmpty(localizedName))
                return localizedName;
            return sourcefieldName;
        }
    }

    /***********************************/
    /* CUSTOM FIELDS RELATED */
    /***********************************/
    public class UIReviewResult : BaseUI.IUIObject, IDataErrorInfo
    {
        //To resolve the issue with ResultIcon and setter/getter please check RRT_GridView_CustomDrawCell and RRT_GridView_RowStyle methods
        private string tempEffectiveDate = string.Empty;
        private bool customFieldsApplicable = false;

        public string ExchangeId { get; set; }
        public string ExchangeName { get; set; }
        public string FolderId { get; set; }
        public string FolderName { get; set; }
        public string FolderPath { get; set; }
        public bool Result { get; set; }
        public string Comment { get; set; }
        public string ErrorCode { get; set; }
        public System.Drawing.Bitmap ResultIcon { get; set; }
        public string Id { get; set; }
        public string EffectiveDateStr { get; set; }
        public bool CanApplyEffectiveDate { get; set; }

        public bool CustomFieldsApplicable
        {
            get
            {
                return customFieldsApplicable;
            }
            set
            {
                customFieldsApplicable = value;
            }
        }
        #region IDataErrorInfo
        //For custom fields
        public string Error
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ErrorCode))
                {
                    return ILResources.GetString(ErrorCode);
                }
                return string.Empty;
            }
            // Setting Error stores the given text as ErrorCode, so reading Error afterwards looks
            // that value up as a resource key.
            set
            {
                ErrorCode = value;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Same rule as UIMappingField: only a column named ImportField gets the error
                // text.
                if ((columnName == "ImportField") && string.IsNullOrEmpty(ErrorCode) == false)
                {
                    return ILResources.GetString(ErrorCode);
                }
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Holds a date string apart from EffectiveDateStr; this class only stores and returns it.
        /// </summary>
        public void SetTempEffectiveDate(string dateTimeVal)
        {
            this.tempEffectiveDate = dateTimeVal;
        }

        public string GetTempEffectiveDate()
        {
            return this.tempEffectiveDate;
        }
    }
}
