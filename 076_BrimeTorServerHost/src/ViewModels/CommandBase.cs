/*
 * Gives commands a shared CanExecuteChanged event and forwards Execute and CanExecute to abstract
 * members that subclasses implement.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace BrimeTor.ServerHost.ViewModels
{
	public abstract class CommandBase : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;


		public void Execute(object parameter)
		{
			ExecuteInternal(parameter);
		}


		public bool CanExecute(object parameter)
		{
			return CanExecuteInternal(parameter);
		}


		public void RaiseCanExecuteChanged()
		{
			// The event is posted asynchronously to the WPF application's dispatcher at DataBind
			// priority, so handlers run later on that dispatcher's thread. Application.Current
			// must exist.
			Application.Current.Dispatcher.BeginInvoke(
				new Action(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty)), DispatcherPriority.DataBind);
		}


		protected abstract void ExecuteInternal(object parameter);

		protected abstract bool CanExecuteInternal(object parameter);
	}
}
