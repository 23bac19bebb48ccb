/*
 * Wraps an IDirectAlignments client so that each create call runs with a caller-supplied call
 * context set. Every method opens a CallContextSetting for its PublicCallContextData in a using
 * block, forwards to the matching parameterless Create method on the wrapped client and returns
 * its result. The setting is disposed as the block exits, whether the call returns or throws. The
 * wrapped client is the only state.
 */
namespace Evbera.AutoStar
{
    public class ClientDirectAlignmentsWithCallContext
    {
        /// <summary>
        /// Set once by the constructor and used by every method; if it is null, each method throws
        /// NullReferenceException inside its using block.
        /// </summary>
        IDirectAlignments client;

        public ClientDirectAlignmentsWithCallContext(IDirectAlignments client)
        {
            this.client = client;
        }

        /// <summary>
        /// The context covers only the forwarded CreateAlignBeamPivotPoints call: the result is
        /// returned after the using block has disposed the setting, so later calls on the returned
        /// object are not wrapped by this setting.
        /// </summary>
        public Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints CreateAlignBeamPivotPoints(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateAlignBeamPivotPoints();
            }
        }

        /// <summary>
        /// Same wrapping as above, forwarding to CreateAlignDiffractionShift.
        /// </summary>
        public Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift CreateAlignDiffractionShift(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateAlignDiffractionShift();
            }
        }

        /// <summary>
        /// Forwards to CreateAlignGunShift under the given context.
        /// </summary>
        public Evbera.AutoStar.AlignGunShift.IAlignGunShift CreateAlignGunShift(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateAlignGunShift();
            }
        }

        /// <summary>
        /// Forwards to CreateAlignGunTilt under the given context.
        /// </summary>
        public Evbera.AutoStar.AlignGunTilt.IAlignGunTilt CreateAlignGunTilt(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateAlignGunTilt();
            }
        }

        /// <summary>
        /// Forwards to CreateAutoDpc under the given context.
        /// </summary>
        public Evbera.AutoStar.AutoDpc.IAutoDpc CreateAutoDpc(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateAutoDpc();
            }
        }

        /// <summary>
        /// Forwards to CreateCenterBeam under the given context.
        /// </summary>
        public Evbera.AutoStar.CenterBeam.ICenterBeam CreateCenterBeam(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateCenterBeam();
            }
        }

        /// <summary>
        /// Forwards to CreateCenterC2Aperture under the given context.
        /// </summary>
        public Evbera.AutoStar.CenterC2Aperture.ICenterC2Aperture CreateCenterC2Aperture(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateCenterC2Aperture();
            }
        }

        /// <summary>
        /// Forwards to CreateCenterObjectiveAperture under the given context.
        /// </summary>
        public Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture CreateCenterObjectiveAperture(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateCenterObjectiveAperture();
            }
        }

        /// <summary>
        /// Forwards to CreateFindBeam under the given context.
        /// </summary>
        public Evbera.AutoStar.FindBeam.IFindBeam CreateFindBeam(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateFindBeam();
            }
        }

        /// <summary>
        /// Forwards to CreateFocusBeam under the given context.
        /// </summary>
        public Evbera.AutoStar.FocusBeam.IFocusBeam CreateFocusBeam(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateFocusBeam();
            }
        }

        /// <summary>
        /// Forwards to CreateFocusImage under the given context.
        /// </summary>
        public Evbera.AutoStar.FocusImage.IFocusImage CreateFocusImage(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateFocusImage();
            }
        }

        /// <summary>
        /// Forwards to CreateGainReference under the given context.
        /// </summary>
        public Evbera.AutoStar.GainReference.IGainReference CreateGainReference(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateGainReference();
            }
        }

        /// <summary>
        /// Forwards to CreateParallelIllumination under the given context.
        /// </summary>
        public Evbera.AutoStar.ParallelIllumination.IParallelIllumination CreateParallelIllumination(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateParallelIllumination();
            }
        }

        /// <summary>
        /// Forwards to CreateRotationCenterOnBeam under the given context.
        /// </summary>
        public Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam CreateRotationCenterOnBeam(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateRotationCenterOnBeam();
            }
        }

        /// <summary>
        /// Forwards to CreateRotationCenterOnImage under the given context.
        /// </summary>
        public Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage CreateRotationCenterOnImage(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateRotationCenterOnImage();
            }
        }

        /// <summary>
        /// Forwards to CreateSetEucentricHeightUsingBeamTilt under the given context.
        /// </summary>
        public Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt CreateSetEucentricHeightUsingBeamTilt(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateSetEucentricHeightUsingBeamTilt();
            }
        }

        /// <summary>
        /// Forwards to CreateSetEucentricHeightUsingStageTilt under the given context.
        /// </summary>
        public Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt CreateSetEucentricHeightUsingStageTilt(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateSetEucentricHeightUsingStageTilt();
            }
        }

        /// <summary>
        /// The return type comes from the SpotSaturation_Unpublished namespace, unlike the others,
        /// but the context wrapping is the same.
        /// </summary>
        public Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation CreateSpotSaturation(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateSpotSaturation();
            }
        }

        /// <summary>
        /// Forwards to CreateStigmateBeam under the given context, as the last of the wrapped
        /// create calls.
        /// </summary>
        public Evbera.AutoStar.StigmateBeam.IStigmateBeam CreateStigmateBeam(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateStigmateBeam();
            }
        }
    }
}
