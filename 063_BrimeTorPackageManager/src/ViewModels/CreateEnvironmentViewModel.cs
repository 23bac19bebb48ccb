/*
 * Backs a dialog that creates an environment, either plain or initialized and then filled with
 * packages through pip. The name is checked through a table of rule functions that serves both the
 * INotifyDataErrorInfo members and the create command's can-execute test. Creation runs on a
 * worker thread with the busy flag set, which blocks both commands; on success it records the
 * result and raises CloseRequested on the UI thread, and on failure it shows an error box and
 * leaves the dialog open.
 */
using BrimeTor.PackageManager.Common;
using BrimeTor.PackageManager.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using UnifiedUI.Controls;

namespace BrimeTor.PackageManager.ViewModels
{
    public class CreateEnvironmentViewModel : ViewModel, INotifyDataErrorInfo
    {
        private readonly EdmCommandLineService edmCommandLineService;
        private readonly PipCommandLineService pipCommandLineService;
        /// <summary>
        /// Maps a property name to a function that returns its error text or null; rules run on
        /// each query, so results follow the current values.
        /// </summary>
        private readonly Dictionary<string, Func<string>> validationRules = new Dictionary<string, Func<string>>();
        private bool busy;
        private string environmentName;
        private bool initializeWithBrimeTorPackages = true;
        /// <summary>
        /// Accepts one or more ASCII letters, digits, spaces, hyphens or underscores: "my env-1"
        /// passes, "env.1" fails.
        /// </summary>
        private readonly Regex environmentNameRegex = new Regex(@"^[A-Za-z0-9 \-_]+$");

        public CreateEnvironmentViewModel(EdmCommandLineService edmCommandLineService)
        {
            this.edmCommandLineService = edmCommandLineService;
            pipCommandLineService = new PipCommandLineService();
            // Creation is allowed only while idle and while every validation rule returns no
            // error.
            CreateEnvironmentCommand = Command.CreateMethodCommand("CreateEnvironmentCommand", CreateEnvironment, () => !IsBusy && !HasErrors);
            CloseCommand = Command.CreateMethodCommand("CloseCommand", Close, () => !IsBusy);
            validationRules.Add(nameof(EnvironmentName), ValidateEnvironmentName);
        }

        public ICommand CreateEnvironmentCommand { get; }
        public ICommand CloseCommand { get; }

        public event EventHandler CloseRequested;

        public bool IsBusy
        {
            get => busy;
            set
            {
                busy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public string EnvironmentName
        {
            get => environmentName;
            set
            {
                environmentName = value;
                OnPropertyChanged("EnvironmentName");
            }
        }

        public bool InitializeWithBrimeTorPackages
        {
            get => initializeWithBrimeTorPackages;
            set
            {
                initializeWithBrimeTorPackages = value;
                OnPropertyChanged("InitializeWithBrimeTorPackages");
            }
        }

        public bool EnvironmentCreated { get; private set; }

        /// <summary>
        /// The whole body runs inside Task.Run with a catch-all, so exceptions from the services
        /// end in the error box rather than escaping this async void method.
        /// </summary>
        private async void CreateEnvironment()
        {
            await Task.Run(() =>
            {
                try
                {
                    // Set on the worker thread, so IsBusy's change notification is raised off the
                    // UI thread.
                    IsBusy = true;
                    if (InitializeWithBrimeTorPackages)
                    {
                        // The pip step receives the same name and runs only after the environment
                        // creation call has returned.
                        edmCommandLineService.CreateInitializedEnvironment(EnvironmentName);
                        pipCommandLineService.InstallBrimeTorPackages(EnvironmentName);
                    }
                    else
                    {
                        edmCommandLineService.CreateEnvironment(EnvironmentName);
                    }
                    // Set before closing, so a CloseRequested handler reads true.
                    EnvironmentCreated = true;
                    // Invoke marshals Close to the UI thread and blocks the worker until the
                    // handlers return.
                    Application.Current.Dispatcher.Invoke(Close);
                }
                catch (Exception ex)
                {
                    // Close is not called here, so the user can change the name and try again.
                    Application.Current.Dispatcher.Invoke(() => UUIMessageBox.Show($"Error message:\n{ex.Message}", "Error while creating environment", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None));
                }
                finally
                {
                    // Runs after success and failure alike, releasing both commands.
                    IsBusy = false;
                }
            });
        }

        private void Close()
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }


        private string ValidateEnvironmentName()
        {
            if (string.IsNullOrWhiteSpace(EnvironmentName))
            {
                return "Environment name can't be empty.";
            }

            if (!environmentNameRegex.IsMatch(EnvironmentName))
            {
                return "Environment name must contain only alphanumeric characters, underscores, hyphens or spaces.";
            }

            return null;
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (validationRules.ContainsKey(propertyName))
            {
                // Returns a one-element array whose item is null when the value is valid.
                return new[] { validationRules[propertyName]() };
            }

            // A property without a rule has no errors, reported as null.
            return null;
        }

        /// <summary>
        /// True as soon as any rule returns non-empty text; with the single rule registered this is
        /// the EnvironmentName check.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                foreach (var errorRule in validationRules)
                {
                    var error = errorRule.Value();
                    if (!string.IsNullOrEmpty(error))
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// Subscriptions are ignored and the event is never raised, so no error-change notification
        /// comes from this class.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add { }
            remove { }
        }
    }
}
