/*
 * Holds one selectable value of a list-type custom field for a WPF grid: its display name, whether
 * it is the default, its position in the order, whether it is selected or editable, and any
 * validation error on the name. Each setter stores the value and raises PropertyChanged, so bound
 * cells refresh. FieldValueNameHasError is not stored; it is computed from the error text. The
 * default flag can also be read and written as a number through IsDefaultValueNumber.
 */
using System;
using Lanvivio.Client.BaseUI;
using System.ComponentModel;
using System.Windows.Controls;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public class UICustomFieldListValueItem : IUIObject, INotifyPropertyChanged
    {
        private string fieldValueName;
        /// <summary>
        /// A null or empty string here means the name has no error.
        /// </summary>
        private string fieldValueNameError;
        private bool isdefaultValue;
        private int orderNumber;
        private bool selected;
        private bool isEditable;

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The constructor sets the fields directly and raises no PropertyChanged events. The item
        /// starts unselected with no error.
        /// </summary>
        public UICustomFieldListValueItem(string fieldValueName, bool isdefaultValue, int orderNumber, bool isEditable)
        {
            this.fieldValueName = fieldValueName;
            this.isdefaultValue = isdefaultValue;
            this.orderNumber = orderNumber;
            this.isEditable = isEditable;

        }

        public string FieldValueName
        {
            get
            {
                return fieldValueName;
            }
            set
            {
                fieldValueName = value;
                FirePropertyChanged("FieldValueName");
            }
        }

        public bool FieldValueNameHasError
        {
            get
            {
                // Both null and an empty string count as no error.
                return !String.IsNullOrEmpty(fieldValueNameError);
            }
        }

        public string FieldValueNameError
        {
            get
            {
                return fieldValueNameError;
            }
            set
            {
                fieldValueNameError = value;
                FirePropertyChanged("FieldValueNameError");
                // HasError has no setter of its own, so this setter raises its change as well,
                // letting bindings to the flag refresh when the error text changes.
                FirePropertyChanged("FieldValueNameHasError");
            }
        }

        public bool IsEditable
        {
            get
            {
                return isEditable;
            }
            set
            {
                isEditable = value;
                FirePropertyChanged("IsEditable");
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                selected = value;
                FirePropertyChanged("Selected");
            }
        }

        public bool IsDefaultValue
        {
            get
            {
                return isdefaultValue;
            }

            set
            {
                isdefaultValue = value;
                FirePropertyChanged("IsDefaultValue");
            }
        }

        /// <summary>
        /// Note: This is used as binding value to Grid Column. So DO NOT REMOVE.
        /// </summary>
        public int IsDefaultValueNumber
        {
            get
            {
                // The default value maps to 0 and every other value maps to 1.
                return isdefaultValue ? 0 : 1;
            }

            set
            {
                // Only 0 marks the value as the default. Any other number, such as 1 or 5, clears
                // the flag, and the change is raised under the IsDefaultValue name.
                isdefaultValue = (value == 0) ? true : false;
                FirePropertyChanged("IsDefaultValue");
            }
        }

        public int OrderNumber
        {
            get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
                FirePropertyChanged("OrderNumber");
            }
        }

        /// <summary>
        /// When nothing is subscribed the event is null, so this does nothing. The method is
        /// protected so that derived classes can raise changes too.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
