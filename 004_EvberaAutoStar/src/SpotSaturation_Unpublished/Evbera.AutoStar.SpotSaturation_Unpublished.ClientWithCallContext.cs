/*
 * Wraps an ISpotSaturation so that each call runs under a caller-supplied PublicCallContextData.
 * Every method opens a CallContextSetting for the context and forwards to the wrapped client with
 * the same arguments. The setting is disposed when the call returns or throws.
 */
using System;

using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.SpotSaturation_Unpublished
{
    public class ClientSpotSaturationWithCallContext
    {
        /// <summary>
        /// The client is stored as given without a null check, so a null client fails only at the
        /// first call.
        /// </summary>
        public ClientSpotSaturationWithCallContext( ISpotSaturation client )
        {
            this.client = client;
        }

        public void SetSettings( Settings settings, PublicCallContextData context )
        {
            // The using block disposes the context setting even when the forwarded call throws.
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                this.client.SetSettings( settings );
            }
        }

        public Settings GetSettings( PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                // The return value is computed inside the using block, so the context is still set
                // while the call runs and is released just after.
                return this.client.GetSettings();
            }
        }

        public Settings GetDefaultSettings( PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                return this.client.GetDefaultSettings();
            }
        }

        public Result GetResult( PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                return this.client.GetResult();
            }
        }

        public Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings( PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                return this.client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings( Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                // Arguments pass through unchanged; null checks happen in the wrapped client.
                this.client.SetDiagnosticDataSettings( diagnosticDataSettings );
            }
        }

        public Common.Task.ITask Task( PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                // The context covers only the Task call itself, not later use of the returned
                // ITask.
                return this.client.Task();
            }
        }

        public Common.Types.Version GetSoftwareVersion( PublicCallContextData context )
        {
            using( var temporaryContext = new CallContextSetting( context ) )
            {
                return this.client.GetSoftwareVersion();
            }
        }

        private ISpotSaturation client;
    }
}
