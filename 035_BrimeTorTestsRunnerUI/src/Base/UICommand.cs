/*
 * Adapts a parameterless Action to WPF's ICommand, with its enabled state fixed at construction;
 * the one-argument constructor makes it always enabled.
 */
using System;
using System.Windows.Input;

namespace BrimeTor.TestsRunnerUI.Base
{
    public class UICommand : ICommand
    {
        private readonly Action action;
        private readonly bool canExecute;

        public UICommand(Action action) : this(action, true)
        {

        }

        public UICommand(Action action, bool canExecute)
        {
            this.action = action;
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return this.canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // The command parameter is ignored; the action runs with no arguments.
            this.action();
        }
    }
}
