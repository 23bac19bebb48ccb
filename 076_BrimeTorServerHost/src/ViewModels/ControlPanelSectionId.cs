namespace BrimeTor.ServerHost.ViewModels
{
	/// <summary>
	/// The sections of the control panel, in the order they are listed.
	/// </summary>
	public enum ControlPanelSectionId
	{
		Overview,
		Licensing,
		Networking,
	}
}
