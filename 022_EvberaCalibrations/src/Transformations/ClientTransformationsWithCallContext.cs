using Sky.CallContext;
using Sky.CallContext.Clients;


namespace Evbera.Calibrations.Transformations
{
    /// <summary>
    /// Wrapper for Clients of Evbera.Calibrations.Transformations.ClientTransformations members where a CallContext public data can be specified.
    /// </summary>
    public class ClientTransformationsWithCallContext
    {
        /// <summary>
        /// The wrapped client is only forwarded to; this class adds the call context around each
        /// call.
        /// </summary>
        private ITransformations client;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="client">The client to wrap.</param>
        public ClientTransformationsWithCallContext(ITransformations client)
        {
            this.client = client;
        }

        /// <summary>
        /// Same as ITransformations.Transform, but with the given context data in force for the
        /// duration of the call.
        /// </summary>
        public Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Vector2D v, TransformationMicroscopeSettings settings, PublicCallContextData context)
        {
            // The context applies only inside the using block; disposing the setting ends it, even
            // when the call throws.
            using (CallContextSetting callContext = new CallContextSetting(context))
            {
                return client.Transform(from, to, v, settings);
            }
        }

        /// <summary>
        /// This method informs the client about transformations that are calibrated, and still valid, meaning transformations that do not require
        /// calibrations or that have all calibrations available. This method gives the client visibility into the scope of calibration, so that the
        /// client can die gracefully, and provide information to the user, when it cannot perform the transformations that it normally does.
        /// </summary>
        /// <param name="from">The coordinate system to transform from</param>
        /// <param name="to">The coordinate system to transform to</param>
        /// <param name="settings">Current state of the TEM.</param>
        public CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, TransformationMicroscopeSettings settings, PublicCallContextData context)
        {
            using (CallContextSetting callContext = new CallContextSetting(context))
            {
                return client.IsTransformationCalibrated(from, to, settings);
            }
        }
    }
}
