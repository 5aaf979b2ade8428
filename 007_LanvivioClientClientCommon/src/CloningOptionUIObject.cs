/*
 * Holds one workspace cloning option for display: a name, a type, a selection text, flags for
 * editability, enablement and errors, and an optional list of child options. Only changes to
 * Selected raise PropertyChanged, so bound views refresh just the check state; the other setters
 * change values silently. IsEnabled, HasErrors and ErrorText have no setters, so only the
 * constructor fixes them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    public class CloningOptionUIObject:Lanvivio.Client.BaseUI.IUIObject, INotifyPropertyChanged
    {
        string optionName;
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns a list.
        /// </summary>
        List<CloningOptionUIObject> nestedOptions;
        bool selected;
        Lanvivio.Common.WorkspaceCloningOptionType optionType;
        string cloneOptionsSelection;
        bool isEditable;
        bool enabled;
        bool hasErrors;
        string errorText;
        
        public bool Selected
        {
            get { return selected; }
            // Raises the event even when the new value equals the old one.
            set { selected = value;
                FirePropertyChanged("Selected");
            }
        }
        public List<CloningOptionUIObject> NestedOptions
        {
            get { return nestedOptions; }
            set { nestedOptions = value; }
        }
        public string OptionName
        {
            get { return optionName; }
            set { optionName = value; }
        }
        public WorkspaceCloningOptionType OptionType
        {
            get { return optionType; }
            set { optionType = value; }
        }
        public string CloneOptionsSelection
        {
            get { return cloneOptionsSelection; }
            set { cloneOptionsSelection = value; }
        }
        public bool IsEditable
        {
            get { return isEditable; }
            set { isEditable = value; }
        }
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

        /// <summary>
        /// Every field except nestedOptions is taken from the arguments, in parameter order.
        /// </summary>
        public CloningOptionUIObject(string optionName, bool selected, WorkspaceCloningOptionType optionType, 
                                                                                            string cloneOptionsSelection,bool isEditable, bool enabled, bool hasErrors ,string errorText)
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
        /// Does nothing when no handler is attached. The sender passed is always this instance.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
