/*
 * Bindable row for one workspace cloning option, with a name, an option type, a selection string,
 * flags and optional nested options. Only Selected raises PropertyChanged, so bound views see
 * changes to that flag alone.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Enabled state, error flag and error text are fixed by the constructor and cannot be set
    /// afterwards.
    /// </summary>
    public class CloningOptionUIObject : IUIObject, INotifyPropertyChanged
    {
        private string optionName;
        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns a list.
        /// </summary>
        private List<CloningOptionUIObject> nestedOptions;
        private bool selected;
        private WorkspaceCloningOptionType optionType;
        private string cloneOptionsSelection;
        private bool isEditable;
        private bool enabled;
        private bool hasErrors;
        private string errorText;

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool Selected
        {
            get { return this.selected; }
            set
            {
                this.selected = value;
                FirePropertyChanged("Selected");
            }
        }

        public List<CloningOptionUIObject> NestedOptions
        {
            get { return this.nestedOptions; }
            set { this.nestedOptions = value; }
        }

        public string OptionName
        {
            get { return this.optionName; }
            set { this.optionName = value; }
        }

        public WorkspaceCloningOptionType OptionType
        {
            get { return this.optionType; }
            set { this.optionType = value; }
        }

        public string CloneOptionsSelection
        {
            get { return cloneOptionsSelection; }
            set { this.cloneOptionsSelection = value; }
        }

        public bool IsEditable
        {
            get { return isEditable; }
            set { this.isEditable = value; }
        }
        /// <summary>
        /// Read-only and backed by the enabled field set at construction.
        /// </summary>
        public bool IsEnabled
        {
            get { return enabled; }          
        }

        public bool HasErrors
        {
            get { return hasErrors; }
        }

        public string ErrorText
        {
            get { return errorText; }
        }

        public CloningOptionUIObject(string optionName, bool selected, WorkspaceCloningOptionType optionType, string cloneOptionsSelection, bool isEditable, bool enabled, bool hasErrors, string errorText)
        {
            this.optionName = optionName;
            this.selected = selected;
            this.optionType = optionType;
            this.cloneOptionsSelection = cloneOptionsSelection;
            this.isEditable = isEditable;
            this.enabled = enabled;
            this.hasErrors = hasErrors;
            this.errorText = errorText;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. The property name passed in must match the
        /// property exactly for bindings to refresh.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
