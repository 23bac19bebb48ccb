using System.ComponentModel;

namespace BrimeTor.Snippets.Common
{
    /// <summary>
    /// Base of the view models: property change notification.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged, also when the value is unchanged.
        /// </summary>
        protected void SetProperty<T>(string propertyName, T value, ref T field)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
