/*
 * Holds the server-side logic behind the BrimeTor Client and Server remote objects.
 * ClientImplementation answers every IClientImplementation member by throwing
 * ApplicationServerException, because its messages state these facts cannot be determined on the
 * server. ServerImplementation reports the application version and the offline flag. It reads the
 * offline flag through ServerContext, which the owning Server assigns right after construction.
 */
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;


namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor
{
	internal interface IClientImplementation
    {
		string Version { get; }
		bool IsStopRequested { get;  }
		bool IsPauseRequested { get;  }
		void CheckStopRequested();
		void CheckPauseRequested();
    }

	internal class ClientImplementation : ImplementationBase, IClientImplementation
	{
		#region Implementation of IClientImplementation

		public string Version
		{
			get { throw new ApplicationServerException("Cannot determine BrimeTor client version on server side."); }
		}

		public bool IsStopRequested
		{
			get { throw new ApplicationServerException("Cannot determine if stop is requested on server side."); }
		}

		public bool IsPauseRequested
		{
			get { throw new ApplicationServerException("Cannot determine if pause is requested on server side."); }
		}

		public void CheckStopRequested()
		{
			throw new ApplicationServerException("Cannot determine if stop is requested on server side.");
		}

		public void CheckPauseRequested()
		{
			throw new ApplicationServerException("Cannot determine if pause is requested on server side.");
		}

		#endregion
	}

    class ServerImplementation : ImplementationBase, IServerImplementation
    {
      public string Version
      {
        get { return EnvironmentHelper.ApplicationVersion; }
      }
      public bool IsOffline 
      { 
        get
        {
          // Evaluated on every read with no caching: it resolves IOfflineProvider from
          // ServerContext, so ServerContext must be set before the first call.
          return ServerContext.GetDependency<IOfflineProvider>().InOfflineMode;
        }
      }
    }
}
