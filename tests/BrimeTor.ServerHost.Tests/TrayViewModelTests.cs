using BrimeTor.ServerHost.ViewModels;
using NUnit.Framework;

namespace BrimeTor.ServerHost.Tests
{
	[TestFixture]
	public class TrayViewModelTests
	{
		/// <summary>
		/// The build puts both programs in the install directory; under Mono, having no WPF, they end at once.
		/// </summary>
		[Test, Platform("Mono")]
		public void StartRunnerAndOpenCodeSnippetsStartTheirProgramsFromTheInstallDirectory()
		{
			var trayViewModel = new TrayViewModel();

			Assert.DoesNotThrow(() => trayViewModel.StartRunnerCommand.Execute(null));
			Assert.DoesNotThrow(() => trayViewModel.OpenCodeSnippetsCommand.Execute(null));
		}
	}
}
