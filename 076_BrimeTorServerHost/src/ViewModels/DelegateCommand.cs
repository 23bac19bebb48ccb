/*
 * A parameterless command that ignores the parameter passed to Execute and CanExecute. Without a
 * can-execute delegate, CanExecute always returns true.
 */
using System;

namespace BrimeTor.ServerHost.ViewModels
{
	public class DelegateCommand : CommandBase
	{
		private readonly Action executeAction;
		private readonly Func<bool> canExecuteAction;


		public DelegateCommand(Action executeAction, Func<bool> canExecuteAction = null)
		{
			this.executeAction = executeAction;
			this.canExecuteAction = canExecuteAction;
		}


		protected override void ExecuteInternal(object parameter)
		{
			executeAction();
		}

		protected override bool CanExecuteInternal(object parameter)
		{
			if (canExecuteAction == null)
			{
				return true;
			}

			return canExecuteAction();
		}
	}
}
