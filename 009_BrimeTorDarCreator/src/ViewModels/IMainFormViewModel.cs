using System;

namespace BrimeTor.DarCreator.ViewModels
{
    /// <summary>
    /// The commands the main form sends to its view model.
    /// </summary>
    public interface IMainFormViewModel
    {
        string ProductName { get; }

        void CommandCreateReport(string targetDirectory, DateTime logsSince, string problemDescription = null, string outputFileName = null, bool silent = false);

        void CommandOpenDarDirectory();
    }
}
