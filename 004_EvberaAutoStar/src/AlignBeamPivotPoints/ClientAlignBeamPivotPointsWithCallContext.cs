using System;

using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.AlignBeamPivotPoints
{
	/// <summary>
	/// Client wrapper extension for <see cref="IAlignBeamPivotPoints" />. The extension method takes the call
	/// context data as a parameter for every service method.
	/// 
	/// </summary>
	public class ClientAlignBeamPivotPointsWithCallContext
	{
		/// <summary>
		/// The wrapped client is used as given; a null client is accepted here and only fails on
		/// the first call.
		/// </summary>
		private IAlignBeamPivotPoints client;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ClientAlignBeamPivotPointsWithCallContext" /> class.
		/// </summary>
		/// <param name="client">The client.</param>
		public ClientAlignBeamPivotPointsWithCallContext(IAlignBeamPivotPoints client)
		{
			this.client = client;
		}
	
	
	
		/// <summary>
		/// Sets Smart Alignment specific settings which should be known to its controller
		/// </summary>
		/// <param name="settings">The settings</param>
		/// <param name="context">The call context data</param>
		/// <exception cref="Sky.Exceptions.CustomException">AUTOMATIONERROR_ALIGNMENT_IS_RUNNING: Happens when the underlying object is already running.
		/// 
		/// </exception>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsSetSettings
		/// 
		/// </exception>
		public void SetSettings(Settings settings, PublicCallContextData context)
		{
			// The context is set only for the duration of the inner call and is disposed even if
			// the call throws. The remote request therefore has to run synchronously inside this
			// block to pick up the context.
			using (new CallContextSetting(context))
			{
				client.SetSettings(settings);
			}
		}
	
		/// <summary>
		/// Returns the Smart Alignment specific settings
		/// 
		/// </summary>
		/// <param name="context">The call context data</param>
		/// <returns>The settings</returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetSettings
		/// 
		/// </exception>
		public Settings GetSettings(PublicCallContextData context)
		{
			// The value is returned from inside the using block, so the context is still set while
			// the remote call runs and is disposed afterwards.
			using (new CallContextSetting(context))
			{
				return client.GetSettings();
			}
		}
	
		/// <summary>
		/// Returns the default Smart Alignment specific settings
		/// 
		/// </summary>
		/// <param name="context">The call context data</param>
		/// <returns>The default settings</returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetDefaultSettings
		/// 
		/// </exception>
		public Settings GetDefaultSettings(PublicCallContextData context)
		{
			using (new CallContextSetting(context))
			{
				return client.GetDefaultSettings();
			}
		}
	
		/// <summary>
		/// Returns the result
		/// 
		/// </summary>
		/// <param name="context">The call context data</param>
		/// <returns>The result</returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetResult
		/// 
		/// </exception>
		public Result GetResult(PublicCallContextData context)
		{
			using (new CallContextSetting(context))
			{
				return client.GetResult();
			}
		}
	
		/// <summary>
		/// Gets the diagnostic data settings.
		/// 
		/// </summary>
		/// <param name="context">The call context data</param>
		/// <returns>The diagnostic data settings.</returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetDiagnosticDataSettings
		/// 
		/// </exception>
		public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
		{
			using (new CallContextSetting(context))
			{
				return client.GetDiagnosticDataSettings();
			}
		}
	
		/// <summary>
		/// Sets the diagnostic data settings.
		/// 
		/// </summary>
		/// <param name="diagnosticDataSettings">The diagnostic data settings.</param>
		/// <param name="context">The call context data</param>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsSetDiagnosticDataSettings
		/// 
		/// </exception>
		public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
		{
			using (new CallContextSetting(context))
			{
				client.SetDiagnosticDataSettings(diagnosticDataSettings);
			}
		}
	
		/// <summary>
		/// Returns a task object containing the Task by which this underlying object will be executed
		/// 
		/// </summary>
		/// <param name="context">The call context data</param>
		/// <returns>Returns a task object containing the Task by which this underlying object will be executed</returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsTask
		/// 
		/// </exception>
		public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
		{
			// The context covers only the call that fetches the task; calls made later on the
			// returned ITask run without it unless they are wrapped in their own context.
			using (new CallContextSetting(context))
			{
				return client.Task();
			}
		}
	
		/// <summary>
		/// Gets overall software version include major, minor patch, build number
		/// </summary>
		/// <param name="context">The call context data</param>
		/// <returns>Major, minor, patch and build numbers</returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">RPC of type srv:Sky.Exceptions.Infrastructure.UnknownException for command: EvberaAutoStarAlignBeamPivotPointsIAlignBeamPivotPointsGetSoftwareVersion
		/// 
		/// </exception>
		public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
		{
			using (new CallContextSetting(context))
			{
				return client.GetSoftwareVersion();
			}
		}
	}
}
