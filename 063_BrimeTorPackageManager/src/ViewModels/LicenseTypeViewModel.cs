/*
 * Binds one license type's checkbox to the configuration manager: setting IsChecked adds the
 * license to or removes it from the configuration.
 */
using BrimeTor.PackageManager.Common;
using BrimeTor.PackageManager.Model;

namespace BrimeTor.PackageManager.ViewModels
{
    public class LicenseTypeViewModel: ViewModel
    {
        private bool isChecked;

        private readonly EdmFileConfigManager configManager;
        

        public LicenseType LicenseType { get; }

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                SetProperty("IsChecked", value, ref isChecked);
                // Runs on every set, even when the value is unchanged, so repeated sets call
                // AddLicense or RemoveLicense again.
                UpdateConfigurationFileLicenses();
            }
        }

        public LicenseTypeViewModel(LicenseType licenseType, EdmFileConfigManager configManager)
        {
            this.configManager = configManager;
            LicenseType = licenseType;
            // Goes through the setter, so construction itself calls AddLicense when the type is
            // already among the repositories, or RemoveLicense when it is not.
            IsChecked = this.configManager.Repositories.Contains(licenseType);
        }


        private void UpdateConfigurationFileLicenses()
        {
            if (IsChecked)
            {
                configManager.AddLicense(LicenseType);
            }
            else
            {
                configManager.RemoveLicense(LicenseType);
            }
        }
    }
}
