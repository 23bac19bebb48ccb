using System;
using System.Linq;
using System.Text;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;
using System.IO;

namespace BrimeTor.DarCreator.Steps
{
	/// <summary>
	/// Extract list of installed packages as the EDM list command knows about EDM installed packages. Any other installed package (for
	/// example from source directory) is not listed.
	/// </summary>
	public class ListPythonPackagesEdmStep : StepBase
	{
		public override string ProgressDescription
		{
			get
			{
				return "Collecting Python package information...";
			}
		}

		public override int EstimateDuration()
		{
			return 1000;
		}

		/// <summary>
		/// Lists the packages of the BrimeTor EDM environment for each product whose EDM root
		/// directory exists.
		/// </summary>
		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			// SEM
			if (Directory.Exists(Constants.SemProductEdmRootDirectory))
			{
				// This sets the variable for the whole process, and the edm child process inherits
				// it; the TEM branch overwrites the SEM value, so the order matters if both run.
				Environment.SetEnvironmentVariable("EDM_ROOT_DIRECTORY", Constants.SemProductEdmRootDirectory);
				string edmPackages = ProcessTools.CollectExternalProgramOutput("edm list -e BrimeTor");
				result.AddVirtualFile("EdmPackageList.txt", Folder.SemEnvironmentPython, Encoding.UTF8.GetBytes(edmPackages));
			}

			// TEM
			if (Directory.Exists(Constants.TemProductEdmRootDirectory))
			{
				Environment.SetEnvironmentVariable("EDM_ROOT_DIRECTORY", Constants.TemProductEdmRootDirectory);
				string pipPackages = ProcessTools.CollectExternalProgramOutput("edm list -e BrimeTor");
				result.AddVirtualFile("EdmPackageList.txt", Folder.TemEnvironmentPython, Encoding.UTF8.GetBytes(pipPackages));
			}

			return result;
		}
	}
}
