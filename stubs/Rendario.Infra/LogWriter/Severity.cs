// Stand-in for the vendor's Rendario.Infra.LogWriter severity enum (outside code, not here).
namespace Rendario.Infra.LogWriter
{
	public enum Severity
	{
		Error = 0,
		Warning = 1,
		Information = 2
	}
}
