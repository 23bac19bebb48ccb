#pragma warning disable 1591

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// Interface of a Saveable cacheable object.
	/// </summary>
	public interface ISaveable
	{
		/// <summary>
		/// Saves the current element.
		/// </summary>
		void Save();
	}
}
