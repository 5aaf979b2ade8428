/*
 * Describes one workspace property for display or editing: its name, current value, original
 * value, read-only flag, PropertyType, allowed option values and a maximum length.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class WorkspaceData
    {
        /// <summary>
        /// The maximum length is held as a string and starts as "-1". This class never parses or
        /// enforces it.
        /// </summary>
        string maxLength = "-1";
        private string propertyName;
        private string propertyValue;
        /// <summary>
        /// Kept apart from PropertyValue so that both values can be held at once. This class itself
        /// never compares them.
        /// </summary>
        private string propertyOriginalValue;
        private bool isReadOnly;
        private PropertyType propertyType;
        private string[] optionValues;

        public String PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        public String PropertyValue
        {
            get { return propertyValue; }
            set { propertyValue = value; }
        }

        public string PropertyOriginalValue
        {
            get { return propertyOriginalValue; }
            set { propertyOriginalValue = value; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        public String MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        public PropertyType PropertyType
        {
            get { return propertyType; }
            set { propertyType = value; }
        }

        /// <summary>
        /// Null until assigned. The array is stored by reference.
        /// </summary>
        public string[] OptionValues
        {
            get { return optionValues; }
            set { optionValues = value; }
        }
    }
}
