/*
 * Wraps a delegate pair as a WPF ICommand: a predicate for CanExecute and either a parameterised
 * or a parameterless action. The factory methods replace a null predicate with one that returns
 * true, then call the matching internal constructor. Execute routes DoExecute through the
 * application's dispatcher, waiting for it or only queueing it according to IsAsynchronous, which
 * Init sets to true. CanExecuteChanged is forwarded to CommandManager, so RaiseCanExecuteChanged
 * re-queries every command bound this way.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace BrimeTor.Snippets.Common
{
    public class Command : ICommand
    {
        private readonly Func<object, bool> canExecuteDelegate;
        /// <summary>
        /// Each constructor sets exactly one of the two execute delegates; DoExecute uses this one
        /// when it is set and the parameterless one otherwise.
        /// </summary>
        private readonly Action<object> executeDelegate;
        private readonly Action executeDelegateParameterless;
        public string Name { get; set; }
        public bool IsExecutedOnUiThread { get; set; }
        public bool IsAsynchronous { get; set; }

        /// <summary>
        /// Handlers are added to CommandManager.RequerySuggested rather than stored here, so WPF
        /// decides when every bound command is re-queried.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        internal Command(string name, Action<object> execute, Func<object, bool> canExecute)
        {
            Init(name);

            canExecuteDelegate = canExecute;
            executeDelegate = execute;
        }

        internal Command(string name, Action<object> execute, Func<bool> canExecute)
        {
            Init(name);

            // The parameterless predicate is wrapped so CanExecute can always pass the parameter,
            // which is then ignored.
            canExecuteDelegate = x => canExecute();
            executeDelegate = execute;
        }

        internal Command(string name, Action execute, Func<object, bool> canExecute)
        {
            Init(name);

            canExecuteDelegate = canExecute;
            executeDelegateParameterless = execute;
        }

        internal Command(string name, Action execute, Func<bool> canExecute)
        {
            Init(name);

            canExecuteDelegate = x => canExecute();
            executeDelegateParameterless = execute;
        }

        public bool CanExecute(object parameter)
        {
            return canExecuteDelegate(parameter);
        }

        /// <summary>
        /// Invoke blocks the caller until DoExecute has run on the dispatcher thread, while
        /// BeginInvoke queues it and returns at once. The queued path is the default, because Init
        /// sets IsAsynchronous.
        /// </summary>
        public void Execute(object parameter = null)
        {
            if (!IsAsynchronous)
            {
                Application.Current.Dispatcher.Invoke((Action<object>)DoExecute, parameter);
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke((Action<object>)DoExecute, parameter);
            }
        }

        #region Command creation

        /// <summary>
        /// With only a name and an action, this overload is chosen, because it is the only one for
        /// Action with a default predicate.
        /// </summary>
        public static Command CreateMethodCommand(string commandName, Action execute, Func<bool> canExecute = null)
        {
            if (canExecute == null)
            {
                canExecute = () => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        public static Command CreateMethodCommand(string commandName, Action execute, Func<object, bool> canExecute)
        {
            if (canExecute == null)
            {
                canExecute = (x) => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        public static Command CreateMethodCommand(string commandName, Action<object> execute, Func<bool> canExecute = null)
        {
            if (canExecute == null)
            {
                canExecute = () => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        public static Command CreateMethodCommand(string commandName, Action<object> execute, Func<object, bool> canExecute)
        {
            if (canExecute == null)
            {
                canExecute = (x) => true;
            }

            return new Command(commandName, execute, canExecute);
        }
        #endregion

        public void RaiseCanExecuteChanged()
        {
            // Application.Current being null makes this a no-op. Otherwise the caller waits until
            // the dispatcher runs the invalidation at Loaded priority.
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action(CommandManager.InvalidateRequerySuggested));
        }

        private void Init(string name)
        {
            Name = name;
            IsAsynchronous = true;
            IsExecutedOnUiThread = true;
        }

        /// <summary>
        /// The parameter reaches only executeDelegate; a parameterless action never sees it.
        /// </summary>
        private void DoExecute(object parameter = null)
        {
            if (executeDelegate != null)
            {
                executeDelegate(parameter);
            }
            else
            {
                executeDelegateParameterless();
            }
        }
    }
}
