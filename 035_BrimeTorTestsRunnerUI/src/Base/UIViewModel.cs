/*
 * Gives view models a PropertyChanged helper for WPF bindings and an empty virtual Dispose that
 * subclasses may override.
 */
using System;
using System.ComponentModel;

namespace BrimeTor.TestsRunnerUI.Base
{
    public abstract class UIViewModel : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void Dispose()
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
