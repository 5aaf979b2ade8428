/*
 * Pairs one header name with a selected flag. Both setters skip equal values and otherwise call
 * FirePropertyChanged with the property name. The constructor writes the fields directly, so
 * building an instance raises no notification.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    [Serializable]
    public class HeaderUIObject : NotifyPropertyChangedBase, IUIObject
    {
        #region PrivateMemebers

        private string name;
        private bool selected;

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
        public HeaderUIObject(string name, bool selected)
        {
            this.name = name;
            this.selected = selected;
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value)
                {
                    return;
                }
                selected = value;
                FirePropertyChanged("Selected");
            }
        }
        #endregion Properties

        #region Overrides
        /// <summary>
        /// Returns Name, so any default text rendering of the object shows the header name; a null
        /// name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion Overrides
    }
}
