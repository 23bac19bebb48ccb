namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// A step that takes custom data and may be aborted.
	/// </summary>
	public interface IStep2
	{
		/// <summary>
		/// Load custom data for this step from XML formatted string.
		/// </summary>
		void LoadFrom(string xml);

		void Abort();
	}
}
