/*
 * Bindable wrapper for one name: setting Name always stores the value and raises a change
 * notification, even when it is unchanged.
 */
using Lanvivio.Client.BaseUI;
namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class ValueSetListViewUIObject : NotifyPropertyChangedBase, IUIObject
    {
        private string name;

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.FirePropertyChanged("Name");
            }
        }


    }
}
