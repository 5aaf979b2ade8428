using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;

namespace Lanvivio.Client.ClientCommon.WPF.Infrastructure
{
    /// <summary>
    ///     MVVM Design pattern and use PropertyChanged notification mechanism
    /// </summary>
    [Serializable]
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        ///     To notify the UI of a change
        /// </summary>
        [field:NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Raise the property changed event
        /// </summary>
        /// <param name="e">The event arguments naming the changed property</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        ///     Raise the property changed event (Weakly typed version)
        /// </summary>
        /// <param name="propertyName">The property which was changed</param>
        /// <remarks>Allows you to pass propertyName as a string instead of using the strongly typed version</remarks>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Every overload routes through the virtual
            // OnPropertyChanged(PropertyChangedEventArgs), so an override there sees all
            // notifications.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Helper method allowing for a cleaner syntax to raise the PropertyChanged event
        /// </summary>
        /// <typeparam name="T">Property type</typeparam>
        /// <param name="propertyExpresssion">Expression</param>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpresssion)
        {
            // The property name is taken from the lambda by PropertySupport, so renaming the
            // property keeps the notification in step.
            var propertyName = PropertySupport.ExtractPropertyName(propertyExpresssion);
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        ///     Raise the property changed event
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Looks up the public property with the specified name.
        ///     This method does not exists in a Release build
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Because of Conditional("DEBUG"), calls to this method and their arguments are
            // removed from builds where DEBUG is not defined.
            var typeDescriptor = TypeDescriptor.GetProperties(this)[propertyName];
        }
    }
}
