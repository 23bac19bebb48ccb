using System.ComponentModel;

namespace BrimeTor.ServerHost.ViewModels
{
	/// <summary>
	/// A view model: views follow its state through property change notification.
	/// </summary>
	public interface IViewModel : INotifyPropertyChanged
	{
	}
}
