/*
 * Creates client-side proxies for the eucentric-height-by-beam-tilt service over an RPC channel,
 * and wraps such a proxy so that each call runs under caller-supplied call-context data. The
 * factory registers a constructor for the proxy in an RPC scope under the interface's full name,
 * then asks that scope for the primary object on the channel. The wrapper's methods each open a
 * call-context setting, forward to the wrapped client, and dispose the setting once the call
 * returns or throws.
 */
namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
	public class ClientSetEucentricHeightUsingBeamTiltFactory
	{
		public static ISetEucentricHeightUsingBeamTilt CreateSetEucentricHeightUsingBeamTilt(Sky.Rpc.IChannel channel)
		{
			// Falls back to the library's default scope, so all callers of this overload share its
			// registrations.
			return CreateSetEucentricHeightUsingBeamTilt(channel, Sky.Rpc.ScopeFactory.DefaultScope);
		}

		public static ISetEucentricHeightUsingBeamTilt CreateSetEucentricHeightUsingBeamTilt(Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
		{
			// The registration is keyed by the interface's full name as a string, and the next
			// line creates the object under that same key, so the two strings must stay identical.
			scope.TryAddObjectFactoryMethod("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt",((globalReference_, channel_, scope_) => (ISetEucentricHeightUsingBeamTilt) new ClientSetEucentricHeightUsingBeamTilt(globalReference_, channel_, scope_)));
			// The scope builds the object through the factory registered above, and its accessor
			// is cast back to the interface.
			return (ISetEucentricHeightUsingBeamTilt)scope.CreatePrimaryObject("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt", channel).ObjectAccessor;
		}
	}
}

namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
	using System;

	/// <summary>
	/// Holds an already-created client and adds no state of its own beyond it.
	/// </summary>
	public class ClientSetEucentricHeightUsingBeamTiltWithCallContext
	{
		private ISetEucentricHeightUsingBeamTilt client;

		public ClientSetEucentricHeightUsingBeamTiltWithCallContext(ISetEucentricHeightUsingBeamTilt client)
		{
			this.client = client;
		}

		public void SetSettings(Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings settings, Sky.CallContext.PublicCallContextData context)
		{
			// The using block ends the context setting even if the forwarded call throws.
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				client.SetSettings(settings);
			}
		}

		public Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings GetSettings(Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				// The result is read while the context is still active; the setting is disposed
				// only after the value has been returned.
				Settings returnValue = client.GetSettings();
				return returnValue;
			}
		}

		public Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings GetDefaultSettings(Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				Settings returnValue = client.GetDefaultSettings();
				return returnValue;
			}
		}

		public Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result GetResult(Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				Result returnValue = client.GetResult();
				return returnValue;
			}
		}

		public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				Evbera.AutoStar.Common.Types.DiagnosticDataSettings returnValue = client.GetDiagnosticDataSettings();
				return returnValue;
			}
		}

		public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				client.SetDiagnosticDataSettings(diagnosticDataSettings);
			}
		}

		/// <summary>
		/// Only the call that fetches the task runs under the context; calls made later on the
		/// returned task are not wrapped here.
		/// </summary>
		public Evbera.AutoStar.Common.Task.ITask Task(Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				Evbera.AutoStar.Common.Task.ITask returnValue = client.Task();
				return returnValue;
			}
		}

		public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(Sky.CallContext.PublicCallContextData context)
		{
			using (new Sky.CallContext.Clients.CallContextSetting(context))
			{
				Evbera.AutoStar.Common.Types.Version returnValue = client.GetSoftwareVersion();
				return returnValue;
			}
		}

	}
}
