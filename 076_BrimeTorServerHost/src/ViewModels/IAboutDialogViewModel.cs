/*
 * Service-graph view model contract that reports the About dialog's visibility and shows it.
 */
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.ServerHost.ViewModels
{
	public interface IAboutDialogViewModel : IViewModel, IService
	{
		bool IsWindowVisible { get; }

		void ShowWindow();
	}
}
