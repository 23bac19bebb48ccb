/*
 * Identifies a database engine; with implicit values, Unknown is 0, SQLServer 1 and Postgres 2.
 */
#pragma warning disable 1591

namespace Rendario.DataServices.Types
{
	public enum DBEngineType
	{
		Unknown,

		SQLServer,
		Postgres,
	}
}
