namespace BrimeTor.PackageManager.Common
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    ///     This Command class is a wrapper around the WPF-Command interface
    ///     which adds some often used functionality.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Func<object, bool> canExecuteDelegate;
        private readonly Action<object> executeDelegate;
        private readonly Action executeDelegateParameterless;

        /// <summary>
        ///     Creates a new command with a method taking a parameter with a return value
        /// </summary>
        internal Command(string name, Action<object> execute, Func<object, bool> canExecute)
        {
            this.Init(name);
            this.canExecuteDelegate = canExecute;
            this.executeDelegate = execute;
        }

        /// <summary>
        ///     Creates a new command with a method taking a parameter
        /// </summary>
        internal Command(string name, Action<object> execute, Func<bool> canExecute)
        {
            this.Init(name);
            // A parameterless predicate is wrapped so that CanExecute always has the same delegate
            // shape.
            this.canExecuteDelegate = x => canExecute();
            this.executeDelegate = execute;
        }

        /// <summary>
        ///     Creates a new command with a method taking no parameter with a return value
        /// </summary>
        internal Command(string name, Action execute, Func<object, bool> canExecute)
        {
            this.Init(name);
            this.canExecuteDelegate = canExecute;
            this.executeDelegateParameterless = execute;
        }

        /// <summary>
        ///     Creates a new command with a method taking no parameter
        /// </summary>
        internal Command(string name, Action execute, Func<bool> canExecute)
        {
            this.Init(name);
            this.canExecuteDelegate = x => canExecute();
            this.executeDelegateParameterless = execute;
        }

        /// <summary>
        ///     The name of the command
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Indicates if the method should be executed on the UI-thread
        /// </summary>
        public bool IsExecutedOnUiThread { get; set; }

        /// <summary>
        ///     Indicates if the method should be executed asynchronously on the dispatcher
        /// </summary>
        public bool IsAsynchronous { get; set; }

        /// <summary>
        ///     Property from the ICommand interface, runs the canExecute action
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Throws if the command was built directly with a null predicate; only the factory
            // methods put a default in place.
            return this.canExecuteDelegate(parameter);
        }

        /// <summary>
        ///     Function from the ICommand interface, runs the Action.
        /// </summary>
        /// <param name="parameter">The parameter that gets passed to the action</param>
        public void Execute(object parameter = null)
        {
            // IsAsynchronous defaults to true, so Execute normally returns before the action has
            // run.
            if (this.IsAsynchronous)
            {
                // Both paths run the action on the application dispatcher, so it needs
                // Application.Current to be set.
                Application.Current.Dispatcher.BeginInvoke(new Action<object>(this.DoExecute), parameter);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action<object>(this.DoExecute), parameter);
            }
        }

        public static Command CreateMethodCommand(
            string commandName,
            Action execute,
            Func<bool> canExecute = null)
        {
            // A missing predicate means the command can always execute.
            if (canExecute == null)
            {
                canExecute = () => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        public static Command CreateMethodCommand(
            string commandName,
            Action execute,
            Func<object, bool> canExecute)
        {
            if (canExecute == null)
            {
                canExecute = x => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        public static Command CreateMethodCommand(
            string commandName,
            Action<object> execute,
            Func<bool> canExecute = null)
        {
            if (canExecute == null)
            {
                canExecute = () => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        public static Command CreateMethodCommand(
            string commandName,
            Action<object> execute,
            Func<object, bool> canExecute)
        {
            if (canExecute == null)
            {
                canExecute = x => true;
            }

            return new Command(commandName, execute, canExecute);
        }

        /// <summary>
        ///     This Method can bee used to manually raise events to disable or enable this command
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Forces WPF to query CanExecute again for all commands, not only this one; it does
            // nothing when no application is running.
            Application.Current?.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Loaded,
                (Action)(() => CommandManager.InvalidateRequerySuggested()));
        }

        /// <summary>
        ///     Initializes the command with it's name.
        /// </summary>
        /// <param name="name">The display name for the command</param>
        private void Init(string name)
        {
            this.Name = name;
            // These defaults apply to every constructor; change the properties afterwards to get
            // synchronous execution.
            this.IsAsynchronous = true;
            this.IsExecutedOnUiThread = true;
        }

        /// <summary>
        ///     Runs the method provided by <see cref="executeDelegate" />
        /// </summary>
        /// <param name="parameter">The parameter that gets passed to the method</param>
        private void DoExecute(object parameter = null)
        {
            // Exactly one of the two delegates is set, depending on which constructor was used.
            if (this.executeDelegate != null)
            {
                this.executeDelegate(parameter);
            }
            else
            {
                this.executeDelegateParameterless();
            }
        }

        /// <summary>
        /// Handlers attach to the global CommandManager.RequerySuggested, which holds handlers only
        /// weakly, so subscribers must keep a reference of their own.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
    }
}
