/*
 * Describes one template field: its name, format, whether it is required, the header column it
 * maps to and its value. Each setter ignores an equal value and otherwise stores it and calls
 * FirePropertyChanged with the property name. The two constructors set only the name, or the name
 * and header column, by writing fields directly. As a result no notification fires during
 * construction, and Format, Required and Value start at their defaults.
 */
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class TemplateFieldUIObject : NotifyPropertyChangedBase, IUIObject
    {
        #region PrivateMemebers

        private string name;
        private FieldType format;
        private bool required;
        private string headerColumn;
        private string fieldValue;

        #endregion PrivateMemebers

        #region Properties

        public string Name
        {
            get { return name; }
            set
            {
                if (name == value)
                {
                    return;
                }
                name = value;
                FirePropertyChanged("Name");
            }
        }

        public FieldType Format
        {
            get { return format; }
            set
            {
                if (format == value)
                {
                    return;
                }
                format = value;
                FirePropertyChanged("Format");
            }
        }

        public bool Required
        {
            get { return required; }
            set
            {
                if (required == value)
                {
                    return;
                }
                required = value;
                FirePropertyChanged("Required");
            }
        }

        public string HeaderColumn
        {
            get { return headerColumn; }
            set
            {
                if (headerColumn == value)
                {
                    return;
                }
                headerColumn = value;
                FirePropertyChanged("HeaderColumn");
            }
        }

        /// <summary>
        /// Backed by fieldValue; the notification name is "Value".
        /// </summary>
        public string Value
        {
            get { return fieldValue; }
            set
            {
                if (fieldValue == value)
                {
                    return;
                }
                fieldValue = value;
                FirePropertyChanged("Value");
            }
        }

        #endregion Properties

        #region Ctor

        public TemplateFieldUIObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Also sets the mapped header column; the one-argument form leaves HeaderColumn null.
        /// </summary>
        public TemplateFieldUIObject(string name, string headerColumn)
        {
            this.name = name;
            this.headerColumn = headerColumn;
        }
        #endregion Ctor


    }
}
