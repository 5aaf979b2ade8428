/*
 * Holds one template field's name and value for binding and reports its validity through
 * IDataErrorInfo, the interface data binding queries for error text. Validity is supplied from
 * outside through IsValid and ErrorCode; nothing here inspects FieldValue itself. When isValid is
 * false, Error and the indexer for "FieldValue" return errorCode. Otherwise, and for any other
 * column name, they return an empty string.
 */
using System;
using System.Collections;
using Lanvivio.Client.BaseUI;
using System.ComponentModel;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class TemplateFieldValueUIObject : NotifyPropertyChangedBase, IUIObject, IDataErrorInfo
    {
        private string fieldValue;
        private bool isValid;
        private string errorCode;
        private string name;

        private Hashtable propertyErrors;

        public string Name
        {
            get { return name; }
            set 
            { 
                if (name == value) return;
                name = value;
                FirePropertyChanged("Name");
            }
        }
        public string FieldValue
        {
            get { return fieldValue; }
            set { 
                if (fieldValue == value) return;
                fieldValue = value;
                FirePropertyChanged("FieldValue");
            }
        }
        public bool IsValid
        {
            get { return isValid; }
            set 
            {
                if (isValid == value) return;
                isValid = value;
                FirePropertyChanged("IsValid");
            }
        }
        public string ErrorCode
        {
            get { return errorCode; }
            set 
            {
                if (errorCode == value) return;
                errorCode = value;
                FirePropertyChanged("ErrorCode");
            }
        }

        /// <summary>
        /// name, fieldValue and isValid go straight to fields, but ErrorCode goes through its
        /// setter. A non-null errorCode therefore raises an ErrorCode notification during
        /// construction, while null raises nothing, since the field starts null.
        /// </summary>
        public TemplateFieldValueUIObject(string name,string  fieldValue, bool isValid, string errorCode)
        {
            this.name = name;
            this.fieldValue = fieldValue;
            this.isValid = isValid;
            this.ErrorCode = errorCode;            
        }
        
        /// <summary>
        /// Same mix as the constructor: only ErrorCode can notify, and only when it differs from
        /// the stored code; Name, FieldValue and IsValid change silently.
        /// </summary>
        public void Update(string name, string fieldValue, bool isValid, string errorCode)
        {
            this.name = name;
            this.fieldValue = fieldValue;
            this.isValid = isValid;
            this.ErrorCode = errorCode;
        }



        #region IDataErrorInfo Members

        public string Error
        {
            get
            {
                // The object-level error mirrors the FieldValue error, so it is non-empty under
                // the same condition; a false isValid with a null errorCode yields null.
                if (isValid == false)
                    return errorCode;
                else
                    return String.Empty;
            }
        }

        public string this[string columnName]
        {
            get
            {
                return GetColumnError(columnName);               
            }
        }

        /// <summary>
        /// Example: with isValid false and errorCode "E1", GetColumnError("FieldValue") returns
        /// "E1" and GetColumnError("Name") returns empty; with isValid true both return empty. The
        /// comparison is case-sensitive, so "fieldvalue" also returns empty.
        /// </summary>
        public string GetColumnError(string elem)
        {
            if (elem == "FieldValue")
                if (isValid == false)
                    return errorCode;
                else
                    return String.Empty;
            return string.Empty;
        }

        #endregion
    }
}
