/*
 * Shows the licensing state from an injected ILicensingService to the view and turns user commands
 * into register, activate and deactivate calls on that service. InjectServices must run before
 * Start, and before any bound property is read, because every pass-through property reads the
 * service. Start subscribes to the service's change events and fills the backup and feature
 * listings. After that, each LicensesChanged event re-raises the primary-license properties and
 * rebuilds both listings. License operations run through one helper that turns any exception into
 * an error message box, so a failed call leaves the view model's fields unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.ServerHost.Utilities;
using BrimeTor.TemCommon.Extensions;
using License = BrimeTor.Servers.TemMicroscope.Engines.Licensing.License;

namespace BrimeTor.ServerHost.ViewModels
{
    public class LicensingSectionViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// Set only by InjectServices and null until then, so Start and every pass-through property
        /// throw a NullReferenceException if used first.
        /// </summary>
        private ILicensingService licensingService;

        #endregion

        #region Dependency properties

        public License PrimaryLicense => licensingService.PrimaryLicense;

        public bool IsPrimaryLicenseValid => licensingService.IsPrimaryLicenseValid;

        /// <summary>
        /// Plain auto-properties whose setters raise nothing, so the update methods raise the
        /// change notifications themselves after assigning them.
        /// </summary>
        public bool AreBackupLicensesPresent { get; set; }

        public string BackupLicenseListing { get; set; }

        public bool AreFeatureLicensesPresent { get; set; }

        public string FeatureLicenseListing { get; set; }

        public bool IsLicenseResolutionInProgress => licensingService.IsLicenseResolutionInProgress;

        /// <summary>
        /// The standard-license commands always act on StandardLicenseTypes.FrontEnd13. Only the
        /// feature commands use the selection.
        /// </summary>
        public ICommand RegisterStandardLicenseCommand => new DelegateCommand(RegisterStandardLicense);

        public ICommand ActivateStandardLicenseCommand => new DelegateCommand(ActivateStandardLicense);

        public ICommand DeactivateStandardLicenseCommand => new DelegateCommand(DeactivateStandardLicense);

        public ICommand ActivateTrialLicenseCommand => new DelegateCommand(ActivateTrialLicense);

        public ICommand RegisterFeatureLicenseCommand => new DelegateCommand(RegisterFeatureLicense);

        public ICommand ActivateFeatureLicenseCommand => new DelegateCommand(ActivateFeatureLicense);

        public ICommand DeactivateFeatureLicenseCommand => new DelegateCommand(DeactivateFeatureLicense);

        /// <summary>
        /// Bound to the feature picker. FeatureLicenseType.None means nothing is chosen, and it
        /// makes every feature command stop at IsFeatureSelected.
        /// </summary>
        public FeatureLicenseType SelectedFeatureLicense { get; set; }

        /// <summary>
        /// Filled once at construction from FeatureLicenseTypeHelper.AsDictionary and never
        /// replaced, since the property has no setter.
        /// </summary>
        public System.Collections.Generic.Dictionary<FeatureLicenseType, string> FeatureLicenseTypes { get; } = FeatureLicenseTypeHelper.AsDictionary();

       #endregion

        #region Public methods
       
        public void InjectServices(ILicensingService licensingService)
        {
            this.licensingService = licensingService;
        }

        /// <summary>
        /// Subscribes first and then fills both listings, so a change raised after the fill still
        /// reaches the view. Each call adds the handlers again, so each Start should be paired with
        /// one Stop.
        /// </summary>
        public void Start()
        {
            RegisterEvents();
            UpdateBackupLicenseInformation();
            UpdateFeatureLicenseInformation();
        }

        public void Stop()
        {
            UnregisterEvents();
        }

        #endregion

        #region Event handlers registration and deregistration

                 private void RegisterEvents()
        {
            licensingService.LicensesChanged += LicensingService_LicensesChanged;
            licensingService.IsLicenseResolutionInProgressChanged += LicensingService_IsLicenseResolutionInProgressChanged;
        }

        private void UnregisterEvents()
        {
            licensingService.LicensesChanged -= LicensingService_LicensesChanged;
            licensingService.IsLicenseResolutionInProgressChanged -= LicensingService_IsLicenseResolutionInProgressChanged;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The primary-license properties read straight from the service, so raising their names is
        /// enough. The backup and feature listings are stored strings and must be rebuilt.
        /// </summary>
        private void LicensingService_LicensesChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(PrimaryLicense));
            OnPropertyChanged(nameof(IsPrimaryLicenseValid));
            UpdateBackupLicenseInformation();
            UpdateFeatureLicenseInformation();
        }

        private void LicensingService_IsLicenseResolutionInProgressChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsLicenseResolutionInProgress));
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Backup licenses are the valid base licenses other than the primary one. Example: base
        /// licenses A (primary), B (valid) and C (invalid) give AreBackupLicensesPresent true and a
        /// listing holding only B's type description. With none left, the listing is an empty
        /// string and the flag is false.
        /// </summary>
        private void UpdateBackupLicenseInformation()
        {
            var backupLicenses = licensingService.BaseLicenses.Where(l => l != licensingService.PrimaryLicense && l.IsValid).ToList();
            AreBackupLicensesPresent = backupLicenses.Any();
            BackupLicenseListing = string.Join(", ", backupLicenses.Select(l => l.Type.GetDescription()));
            OnPropertyChanged(nameof(AreBackupLicensesPresent));
            OnPropertyChanged(nameof(BackupLicenseListing));
        }

        /// <summary>
        /// Works like the backup listing but over feature licenses, keeping only the valid ones.
        /// Several are joined with ", ".
        /// </summary>
        private void UpdateFeatureLicenseInformation()
        {
            var featureLicenses = licensingService.FeatureLicenses.Where(l => l.IsValid).ToList();
            AreFeatureLicensesPresent = featureLicenses.Any();
            FeatureLicenseListing = string.Join(", ", featureLicenses.Select(l => l.Type.GetDescription()));
            OnPropertyChanged(nameof(AreFeatureLicensesPresent));
            OnPropertyChanged(nameof(FeatureLicenseListing));
        }

        #endregion

        #region License handling methods

        private void RegisterStandardLicense()
        {
            PKLicensingExecutorExceptionHandler(() => licensingService.RegisterLicense(StandardLicenseTypes.FrontEnd13), "Standard license", "registration");
        }

        private void RegisterFeatureLicense()
        {
            if (!IsFeatureSelected())
            {
                return;
            }
            
            PKLicensingExecutorExceptionHandler(() => licensingService.RegisterLicense((FeatureLicenseType)SelectedFeatureLicense), "Feature license", "registration");
        }  

        private void ActivateStandardLicense()
        {
            PKLicensingExecutorExceptionHandler(() => licensingService.SetLicense(StandardLicenseTypes.FrontEnd13), "Standard license", "activation");
        }

        private void ActivateFeatureLicense()
        {
            if (!IsFeatureSelected())
            {
                return;
            }

            PKLicensingExecutorExceptionHandler(() => licensingService.SetLicense((FeatureLicenseType)SelectedFeatureLicense), "Feature license", "activation");
        }

        private void DeactivateStandardLicense()
        {
            PKLicensingExecutorExceptionHandler(() => licensingService.RemoveLicense(StandardLicenseTypes.FrontEnd13), "Standard license", "deactivation");
        }

        private void DeactivateFeatureLicense()
        {
            if (!IsFeatureSelected())
            {
                return;
            }

            PKLicensingExecutorExceptionHandler(() => licensingService.RemoveLicense((FeatureLicenseType)SelectedFeatureLicense), "Feature license", "deactivation");
        }

        /// <summary>
        /// Returns false and shows an error box when SelectedFeatureLicense is None. Callers simply
        /// return on false.
        /// </summary>
        private bool IsFeatureSelected()
        {
            var result = SelectedFeatureLicense != FeatureLicenseType.None;

            if (!result)
            {
                MessageBox.Show("Feature product must be selected.", "Feature license registration and activation",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return result;
        }

        /// <summary>
        /// Asks for confirmation first; answering No does nothing. A failed StartTrial is reported
        /// with the exception message instead of propagating.
        /// </summary>
        private void ActivateTrialLicense()
        {
            var result = MessageBox.Show("Do you really want to activate trial license?", "Trial license activation", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    licensingService.StartTrial();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Trial could not be activated.\r\n\r\n{ex.Message}", "Trial license activation", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        #endregion

        #region Private utility methods

        /// <summary>
        /// Runs the action and, on any exception, shows a box built from the two names. For
        /// example, ("Standard license", "activation") gives the title "Standard license
        /// activation" and the text "Standard license activation could not be executed." followed
        /// by the exception message. Exceptions never reach the command caller.
        /// </summary>
        private static void PKLicensingExecutorExceptionHandler(Action action, string operationName, string operationType)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{operationName} {operationType} could not be executed.\r\n\r\n{ex.Message}", $"{operationName} {operationType}", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion
    }
}
