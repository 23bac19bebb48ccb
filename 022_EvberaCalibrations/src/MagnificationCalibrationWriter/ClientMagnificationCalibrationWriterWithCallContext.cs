/*
 * Wraps an IMagnificationCalibrationWriter so that each call runs with caller-supplied call
 * context data. Each method creates a CallContextSetting from the context, makes the same call on
 * the wrapped client inside a using block, and disposes the setting when the call returns or
 * throws.
 */
using Evbera.Calibrations.Common;
using Evbera.Calibrations.Magnifications;
using Sky.CallContext;
using Sky.CallContext.Clients;
using System.Collections.Generic;
using Evbera.Calibrations.MagnificationCalibrationWriter;


namespace Evbera.Calibrations.MagnificationCalibrationWriter
{
    public class ClientMagnificationCalibrationWriterWithCallContext
    {
	    /// <summary>
	    /// Stored as given by the constructor; every method delegates to it.
	    /// </summary>
	    private IMagnificationCalibrationWriter client;
	    public ClientMagnificationCalibrationWriterWithCallContext(IMagnificationCalibrationWriter client)
	    {
	        this.client = client;
	    }
	    
        public void SetCalibrations(MicroscopeSettings settings, List<MagnificationCalibration> calibrations, PublicCallContextData context)
        {
            using(new CallContextSetting(context)) {
                client.SetCalibrations(settings, calibrations);
            }
        }

        public Version GetSoftwareVersion(PublicCallContextData context)
        {
            using(new CallContextSetting(context)) {
                // The value is returned from inside the using block, and the setting is still
                // disposed after the call completes.
                return client.GetSoftwareVersion();
            }
        }
    }
}
