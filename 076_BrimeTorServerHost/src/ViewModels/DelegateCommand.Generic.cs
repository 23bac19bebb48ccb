/*
 * A command that casts its parameter to TParameter and passes it to an execute delegate and an
 * optional can-execute delegate. Without the can-execute delegate, it is always executable.
 */
using System;

namespace BrimeTor.ServerHost.ViewModels
{
	public class DelegateCommand<TParameter> : CommandBase
	{
		private readonly Action<TParameter> executeAction;
		private readonly Func<TParameter, bool> canExecuteAction;


		public DelegateCommand(Action<TParameter> executeAction, Func<TParameter, bool> canExecuteAction = null)
		{
			this.executeAction = executeAction;
			this.canExecuteAction = canExecuteAction;
		}


		protected override void ExecuteInternal(object parameter)
		{
			// The cast throws if the parameter is another type, or if it is null while TParameter
			// is a value type.
			executeAction((TParameter)parameter);
		}

		protected override bool CanExecuteInternal(object parameter)
		{
			if (canExecuteAction == null)
			{
				return true;
			}

			return canExecuteAction((TParameter)parameter);
		}
	}
}
