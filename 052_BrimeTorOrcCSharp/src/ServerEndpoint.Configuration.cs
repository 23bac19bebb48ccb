#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System.Collections.Concurrent;
using System.Linq;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		This partial class covers configuration methods of ServerEndpoint.
	/// </summary>
	internal partial class ServerEndpoint
	{
		#region Private Methods

		/// <summary>
		///		Initializes default settings.
		/// </summary>
		private void InitializeDefaultSettings()
		{
			this.numberOfProcessingThreads = 1;
		}

		/// <summary>
		///		Processes configuration.
		/// </summary>
		private void ProcessConfiguration()
		{
			if (configuration == null)
				return;

			var numberOfProcessingThreadsOption = configuration.Options
				.OfType<NumberOfProcessingThreadsOption>()
				.FirstOrDefault();
			if (numberOfProcessingThreadsOption != null)
			{
				if (numberOfProcessingThreadsOption.NumberOfProcessingThreads < 1 ||
					numberOfProcessingThreadsOption.NumberOfProcessingThreads > MaxNumberOfProcessingThreads)
				{
					string errorMessage = string.Format("Requested number of processing threads is out of allowed range of (1,{0}).", MaxNumberOfProcessingThreads);
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint", errorMessage);
					throw new EndpointException(errorMessage, EndpointExceptionCause.Configuration);
				}

				this.numberOfProcessingThreads = numberOfProcessingThreadsOption.NumberOfProcessingThreads;
			}
		}
		#endregion

		#region Gear Callbacks

		/// <summary>
		///		Gear callback method that accepts the next incoming connection.
		/// </summary>
		/// <param name="context">
		///		Context object not relevant to the gear.
		/// </param>
		private void AcceptNextIncomingConnection(object context)
		{
			try
			{
				IFrameSocket socket = serverGate.DequeueSocket();
				HandleIncomingConnection(socket);
			}
			catch (FrameSocketException)
			{
				// Ignore errors when a connection was partially established
			}
		}
		#endregion
	}
}
