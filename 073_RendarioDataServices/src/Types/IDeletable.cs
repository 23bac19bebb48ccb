#pragma warning disable 1591

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// Interface of a Deletable cacheable object.
	/// </summary>
	public interface IDeletable
	{
		/// <summary>
		/// Deletes the current element.
		/// </summary>
		void Delete();

		/// <summary>
		/// Deletes the current element.
		/// </summary>
		/// <param name="hardDelete">Soft deletes by default. If true, hard deletes the current element.</param>
		void Delete(bool hardDelete);
	}
}
