/*
 * Service-graph view model contract for the control panel window: settable visibility, a
 * networking section, an exit command, showing the window, and loading or saving its screen
 * rectangle.
 */
using System.Windows;
using System.Windows.Input;
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.ServerHost.ViewModels
{
	public interface IControlPanelViewModel : IViewModel, IService
	{
		bool IsWindowVisible { get; set; }
		NetworkingSectionViewModel NetworkingSection { get; }
		ICommand ExitApplicationCommand { get; }

		/// <summary>
		/// The nullable result allows no rectangle to be returned.
		/// </summary>
		Rect? LoadWindowLocation();
		void SaveWindowLocation(Rect windowLocation);

		void ShowWindow();
	}
}
