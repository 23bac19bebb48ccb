/*
 * Declares the entry point for the direct alignment procedures: nineteen parameterless factory
 * methods, one per procedure interface, from aligning beam pivot points to stigmating the beam.
 * The first, IAlignBeamPivotPoints, is the interface that ServiceAlignBeamPivotPoints exposes over
 * Sky.Rpc.
 */
using Evbera.AutoStar.AlignBeamPivotPoints;
using Evbera.AutoStar.AlignDiffractionShift;
using Evbera.AutoStar.AlignGunShift;
using Evbera.AutoStar.AlignGunTilt;
using Evbera.AutoStar.AutoDpc;
using Evbera.AutoStar.CenterBeam;
using Evbera.AutoStar.CenterC2Aperture;
using Evbera.AutoStar.CenterObjectiveAperture;
using Evbera.AutoStar.FindBeam;
using Evbera.AutoStar.FocusBeam;
using Evbera.AutoStar.FocusImage;
using Evbera.AutoStar.GainReference;
using Evbera.AutoStar.ParallelIllumination;
using Evbera.AutoStar.RotationCenterOnBeam;
using Evbera.AutoStar.RotationCenterOnImage;
using Evbera.AutoStar.SetEucentricHeightUsingBeamTilt;
using Evbera.AutoStar.SetEucentricHeightUsingStageTilt;
using Evbera.AutoStar.SpotSaturation_Unpublished;
using Evbera.AutoStar.StigmateBeam;

namespace Evbera.AutoStar
{
    /// <summary>
    /// Obtained from ISmartAlignmentsFactory.GetDirectAlignments; each Create method returns the
    /// object for one procedure.
    /// </summary>
    public interface IDirectAlignments
    {
        IAlignBeamPivotPoints CreateAlignBeamPivotPoints();

        IAlignDiffractionShift CreateAlignDiffractionShift();

        IAlignGunShift CreateAlignGunShift();

        IAlignGunTilt CreateAlignGunTilt();

        IAutoDpc CreateAutoDpc();

        ICenterBeam CreateCenterBeam();

        ICenterC2Aperture CreateCenterC2Aperture();

        ICenterObjectiveAperture CreateCenterObjectiveAperture();

        IFindBeam CreateFindBeam();

        IFocusBeam CreateFocusBeam();

        IFocusImage CreateFocusImage();

        IGainReference CreateGainReference();

        IParallelIllumination CreateParallelIllumination();

        IRotationCenterOnBeam CreateRotationCenterOnBeam();

        IRotationCenterOnImage CreateRotationCenterOnImage();

        ISetEucentricHeightUsingBeamTilt CreateSetEucentricHeightUsingBeamTilt();

        ISetEucentricHeightUsingStageTilt CreateSetEucentricHeightUsingStageTilt();

        /// <summary>
        /// This interface comes from the SpotSaturation_Unpublished namespace, while every other
        /// namespace here is named after its procedure.
        /// </summary>
        ISpotSaturation CreateSpotSaturation();

        IStigmateBeam CreateStigmateBeam();
    }
}
