// Stand-in for the vendor's Rendario.Infra.LogReader.FilterType (outside code, not here).
namespace Rendario.Infra.LogReader
{
	public enum FilterType
	{
		/// <summary>Keeps the messages whose text matches the filter.</summary>
		IncludeAll = 0
	}
}
