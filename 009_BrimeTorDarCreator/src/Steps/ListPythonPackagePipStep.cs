/*
 * Runs 'pip freeze' with each product's fixed pip executable that exists on disk and stores the
 * output as PipPackageList.txt. SEM and TEM use the same file name but separate EnvironmentPython
 * folders; if neither executable exists, the result holds no files.
 */
using System.Text;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;
using System.IO;

namespace BrimeTor.DarCreator.Steps
{
	/// <summary>
	/// Extracts list of all installed pip packages
	/// </summary>
	public class ListPythonPackagePipStep : StepBase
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
			return 1500;
		}

		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			// SEM
			if (File.Exists(Constants.SemProductPipPath))
			{
				// The SEM and TEM checks are independent, so a machine with both products yields
				// two lists.
				string pipPackages = ProcessTools.CollectExternalProgramOutput(Constants.SemProductPipPath, "freeze");
				result.AddVirtualFile("PipPackageList.txt", Folder.SemEnvironmentPython, Encoding.UTF8.GetBytes(pipPackages));
			}

			// TEM
			if (File.Exists(Constants.TemProductPipPath))
			{
				string pipPackages = ProcessTools.CollectExternalProgramOutput(Constants.TemProductPipPath, "freeze");
				result.AddVirtualFile("PipPackageList.txt", Folder.TemEnvironmentPython, Encoding.UTF8.GetBytes(pipPackages));
			}

			return result;
		}
	}
}
