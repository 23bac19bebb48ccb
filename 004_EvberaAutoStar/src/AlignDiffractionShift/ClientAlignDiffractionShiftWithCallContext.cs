/*
 * Wraps an IAlignDiffractionShift so that each call can carry its own call context. Each method
 * takes a PublicCallContextData, puts it in place through a CallContextSetting for one forwarded
 * call, and returns the inner client's result unchanged. An exception from the inner client passes
 * through after the using block has disposed the setting.
 */
using System;
using Sky.CallContext;
namespace Evbera.AutoStar.AlignDiffractionShift
{
	public class ClientAlignDiffractionShiftWithCallContext
	{
		/// <summary>
		/// Set once in the constructor and never checked for null, so a null client shows up as a
		/// NullReferenceException on the first forwarded call.
		/// </summary>
		private global::Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift client;
		
		public ClientAlignDiffractionShiftWithCallContext( global::Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift client )
		{
			this.client = client;
		}
		
		/// <summary>
		/// The using block disposes the CallContextSetting when the forwarded call returns or
		/// throws, so the setting lasts for exactly this one call.
		/// </summary>
		public void SetSettings( global::Evbera.AutoStar.AlignDiffractionShift.Settings settings, global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				this.client.SetSettings( settings );
			}
		}
		
		public global::Evbera.AutoStar.AlignDiffractionShift.Settings GetSettings( global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				return this.client.GetSettings();
			}
		}
		
		public global::Evbera.AutoStar.AlignDiffractionShift.Settings GetDefaultSettings( global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				return this.client.GetDefaultSettings();
			}
		}
		
		public global::Evbera.AutoStar.AlignDiffractionShift.Result GetResult( global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				return this.client.GetResult();
			}
		}
		
		public global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings( global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				return this.client.GetDiagnosticDataSettings();
			}
		}
		
		public void SetDiagnosticDataSettings( global::Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				this.client.SetDiagnosticDataSettings( diagnosticDataSettings );
			}
		}
		
		public global::Evbera.AutoStar.Common.Task.ITask Task( global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				// The ITask is returned from inside the using block, but the setting is disposed
				// on return, so any later calls made on the task run outside it.
				return this.client.Task();
			}
		}
		
		public global::Evbera.AutoStar.Common.Types.Version GetSoftwareVersion( global::Sky.CallContext.PublicCallContextData context )
		{
			using( new global::Sky.CallContext.Clients.CallContextSetting( context ) )
			{
				return this.client.GetSoftwareVersion();
			}
		}
	}
}
