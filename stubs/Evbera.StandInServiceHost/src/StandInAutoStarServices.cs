// Stand-in for the vendor's AutoStar service objects (SmartAlignments' IDirectAlignments,
// OpticsAutomation's IOptiStem, the corrector service's ICorrectorTuning): each hands out new
// stand-in procedures. The parts hold no service adapter for these interfaces, so
// ServiceCreators serves their Create/Get methods.
using System;
using System.Reflection;
using Evbera.AutoStar;
using Sky.Exceptions;
using Sky.Rpc;
using Type = Sky.Rpc.Type;

namespace Evbera.StandInServiceHost
{
	/// <summary>
	/// Serves an interface whose methods take no parameters and return an object: each call
	/// hands the returned object out as a transient reference of the method's return type.
	/// </summary>
	internal sealed class ServiceCreators : ISpecificService
	{
		readonly System.Type interfaceType;

		public ServiceCreators(System.Type interfaceType)
		{
			this.interfaceType = interfaceType;
		}

		public void Bind(IService genericService)
		{
			foreach (MethodInfo method in interfaceType.GetMethods())
			{
				genericService.TryAddSpecificMethod(interfaceType.FullName, new MethodSignature(method.Name, 0), request => Create(method, request));
			}
		}

		static CallResponse Create(MethodInfo method, CallRequest request)
		{
			try
			{
				object created = method.Invoke(request.ExecutingObject.ObjectAccessor, null);
				TypeChecker.CheckValueIsNotNull(created, TypeKind.TransientObjectReference, method.ReturnType.FullName);
				var reference = ObjectReferenceFactory.CreateLocalReference(method.ReturnType.FullName, created, created, ObjectLifetime.Transient);
				return new CallResponse { ReturnValue = new GenericValue(new Type(TypeKind.TransientObjectReference), reference) };
			}
			catch (TargetInvocationException exception) when (exception.InnerException is CustomException)
			{
				return new CallResponse { ErrorData = new ErrorData { ExceptionType = "Sky.Exceptions.CustomException", Message = exception.InnerException.Message } };
			}
		}
	}

	/// <summary>
	/// Only CenterBeam and CenterC2Aperture have stand-in procedures; the others are refused as not available.
	/// </summary>
	internal sealed class StandInDirectAlignments : IDirectAlignments
	{
		readonly TimeSpan stepDuration;

		public StandInDirectAlignments(TimeSpan stepDuration)
		{
			this.stepDuration = stepDuration;
		}

		public AutoStar.CenterBeam.ICenterBeam CreateCenterBeam() => new StandInCenterBeam(stepDuration);

		public AutoStar.CenterC2Aperture.ICenterC2Aperture CreateCenterC2Aperture() => new StandInCenterC2Aperture(stepDuration);

		public AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints CreateAlignBeamPivotPoints() => throw NotAvailable("AlignBeamPivotPoints");
		public AutoStar.AlignDiffractionShift.IAlignDiffractionShift CreateAlignDiffractionShift() => throw NotAvailable("AlignDiffractionShift");
		public AutoStar.AlignGunShift.IAlignGunShift CreateAlignGunShift() => throw NotAvailable("AlignGunShift");
		public AutoStar.AlignGunTilt.IAlignGunTilt CreateAlignGunTilt() => throw NotAvailable("AlignGunTilt");
		public AutoStar.AutoDpc.IAutoDpc CreateAutoDpc() => throw NotAvailable("AutoDpc");
		public AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture CreateCenterObjectiveAperture() => throw NotAvailable("CenterObjectiveAperture");
		public AutoStar.FindBeam.IFindBeam CreateFindBeam() => throw NotAvailable("FindBeam");
		public AutoStar.FocusBeam.IFocusBeam CreateFocusBeam() => throw NotAvailable("FocusBeam");
		public AutoStar.FocusImage.IFocusImage CreateFocusImage() => throw NotAvailable("FocusImage");
		public AutoStar.GainReference.IGainReference CreateGainReference() => throw NotAvailable("GainReference");
		public AutoStar.ParallelIllumination.IParallelIllumination CreateParallelIllumination() => throw NotAvailable("ParallelIllumination");
		public AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam CreateRotationCenterOnBeam() => throw NotAvailable("RotationCenterOnBeam");
		public AutoStar.RotationCenterOnImage.IRotationCenterOnImage CreateRotationCenterOnImage() => throw NotAvailable("RotationCenterOnImage");
		public AutoStar.SetEucentricHeightUsingBeamTilt.ISetEucentricHeightUsingBeamTilt CreateSetEucentricHeightUsingBeamTilt() => throw NotAvailable("SetEucentricHeightUsingBeamTilt");
		public AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt CreateSetEucentricHeightUsingStageTilt() => throw NotAvailable("SetEucentricHeightUsingStageTilt");
		public AutoStar.SpotSaturation_Unpublished.ISpotSaturation CreateSpotSaturation() => throw NotAvailable("SpotSaturation");
		public AutoStar.StigmateBeam.IStigmateBeam CreateStigmateBeam() => throw NotAvailable("StigmateBeam");

		static CustomException NotAvailable(string procedure) => new CustomException($"{procedure} is not available on the stand-in service.");
	}

	internal sealed class StandInOptiStem : IOptiStem
	{
		readonly TimeSpan stepDuration;

		public StandInOptiStem(TimeSpan stepDuration)
		{
			this.stepDuration = stepDuration;
		}

		public AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations CreateTuneFirstOrderAberrations() => new StandInTuneFirstOrderAberrations(stepDuration);

		public AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations CreateTuneSecondOrderAberrations() => new StandInTuneSecondOrderAberrations(stepDuration);
	}

	internal sealed class StandInCorrectorTuning : ICorrectorTuning
	{
		readonly TimeSpan stepDuration;

		public StandInCorrectorTuning(TimeSpan stepDuration)
		{
			this.stepDuration = stepDuration;
		}

		public AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector CreateTuneImageCorrector() => new StandInTuneImageCorrector(stepDuration);

		public AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector CreateTuneProbeCorrector() => new StandInTuneProbeCorrector(stepDuration);
	}
}
