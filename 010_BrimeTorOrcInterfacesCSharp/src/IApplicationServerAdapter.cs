/*
 * Server-side application contract: a named call engine that is started and stopped.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
	public interface IApplicationServerAdapter: ICallEngine
	{
        string ApplicationName {get;}
		void   Start();
		void   Stop();
	}
}
