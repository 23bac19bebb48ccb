/*
 * Adapter over an existing ICenterBeam that adds a call-context argument to each method. Each
 * method installs the context with a disposable CallContextSetting, delegates the call to the
 * wrapped client, and lets the using block remove the setting afterwards, even when the call
 * throws.
 */
using SR = Sky.Rpc;
using CallContext = Sky.CallContext;
namespace Evbera.AutoStar.CenterBeam
{
	public class ClientCenterBeamWithCallContext
	{
		/// <summary>
		/// Stored as given; a null client is accepted here and only fails when a method is first
		/// called.
		/// </summary>
		private ICenterBeam client;
		public ClientCenterBeamWithCallContext(ICenterBeam client)
		{
			this.client = client;
		}
		// > SetSettings
		public
			void SetSettings(Settings settings, CallContext.PublicCallContextData context)
		{
			// The context is active only inside this block, so any call through the client that
			// sets it must happen before disposal.
			using(new CallContext.Clients.CallContextSetting(context))
			{
				client.SetSettings(settings);
			}
		}
		// < SetSettings
		// > GetSettings
		public Settings GetSettings(CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				// The return runs inside the using, so the value is obtained while the context is
				// set and the setting is disposed just before control returns.
				return client.GetSettings();
			}
		}
		// < GetSettings
		// > GetDefaultSettings
		public Settings GetDefaultSettings(CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				return client.GetDefaultSettings();
			}
		}
		// < GetDefaultSettings
		// > GetResult
		public Result GetResult(CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				return client.GetResult();
			}
		}
		// < GetResult
		// > GetDiagnosticDataSettings
		public Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(
			CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				return client.GetDiagnosticDataSettings();
			}
		}
		// < GetDiagnosticDataSettings
		// > SetDiagnosticDataSettings
		public void SetDiagnosticDataSettings(
			Common.Types.DiagnosticDataSettings diagnosticDataSettings
			, CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				client.SetDiagnosticDataSettings(diagnosticDataSettings);
			}
		}
		// < SetDiagnosticDataSettings
		// > Task
		public Common.Task.ITask Task(CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				// A task obtained here keeps no link to this context; later calls on it run under
				// whatever context is current then.
				return client.Task();
			}
		}
		// < Task
		// > GetSoftwareVersion
		public Common.Types.Version GetSoftwareVersion(
			CallContext.PublicCallContextData context)
		{
			using(new CallContext.Clients.CallContextSetting(context))
			{
				return client.GetSoftwareVersion();
			}
		}
		// < GetSoftwareVersion
	} // class ClientCenterBeamWithCallContext
} // namespace Evbera.AutoStar.CenterBeam
