namespace BrimeTor.PackageManager.Common
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Base of the view models: property change notification and disposal.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged, also when the value is unchanged.
        /// </summary>
        protected void SetProperty<T>(string propertyName, T value, ref T field)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
