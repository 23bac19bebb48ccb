using System;

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// HW/SW configuration changes are represented by the following operation types.
	/// </summary>
	public enum ConfigDataOperationType
	{
		/// <summary>
		/// Type has not been identified.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Corresponds to DataOperationType.DatabaseUpdate
		/// </summary>
		DatabaseUpdate = 6,
		/// <summary>
		/// Corresponds to DataOperationType.DatabaseDelete
		/// </summary>
		DatabaseDelete = 7,
		/// <summary>
		/// Corresponds to DataOperationType.DatabaseInsert
		/// </summary>
		DatabaseInsert = 10,
	}
}
