/*
 * Holds the selected package and, optionally, one of its versions for the view. Setting a version
 * also sets its package and marks a version as selected, while setting a package directly clears
 * that mark. A null version is ignored, so the previous one stays.
 */
using BrimeTor.PackageManager.Common;
using BrimeTor.PackageManager.Model;

namespace BrimeTor.PackageManager.ViewModels
{
    public class SelectedPackageVersionViewModel : ViewModel
    {
        private Package selectedPackage;
        private PackageVersion selectedPackageVersion;
        private bool isVersionSelected;

        public SelectedPackageVersionViewModel()
        {
            // The version set here is replaced by the package set next, so the view model starts
            // with IsVersionSelected false.
            SelectedPackageVersion = new PackageVersion();
            SelectedPackage = new Package();
        }

        public Package SelectedPackage
        {
            get => selectedPackage;
            set
            {
                IsVersionSelected = false;
                SetProperty(nameof(SelectedPackage), value, ref selectedPackage);
            }
        }

        public PackageVersion SelectedPackageVersion
        {
            get => selectedPackageVersion;
            set
            {
                if (value != null)
                {
                    // Setting the package first clears the mark, which the next line sets again.
                    SelectedPackage = value.Package;
                    IsVersionSelected = true;
                    SetProperty(nameof(SelectedPackageVersion), value, ref selectedPackageVersion);
                }
            }
        }

        public bool IsVersionSelected
        {
            get => isVersionSelected;
            set => SetProperty(nameof(IsVersionSelected), value, ref isVersionSelected);
        }
    }
}
