using System.ComponentModel;

namespace BrimeTor.ServerHost.ViewModels
{
	/// <summary>
	/// Base of the view models: property change notification.
	/// </summary>
	public abstract class ViewModel : IViewModel
	{
		public event PropertyChangedEventHandler PropertyChanged;


		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
