using System;
using System.ComponentModel;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// Base of the bindable UI objects; raises PropertyChanged for the named property.
    /// </summary>
    [Serializable]
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
