/*
 * Translates between text names and enumeration values from several instrument-control libraries,
 * in both directions. Each method is a standalone switch with no shared state, so calls can come
 * in any order. Text-to-enum methods accept only exact, case-sensitive spellings, and enum-to-text
 * methods map each listed member to a fixed name. Input that matches no case raises
 * NotSupportedException. A few listed states that have no text form (a disabled aperture
 * mechanism, an unknown aperture type, an unset illumination mode) raise InvalidOperationException
 * instead, and FromOmpApertureMechanismId alone falls back to ToString rather than throwing. Many
 * methods come in To/From pairs that must keep identical spellings so a value survives a round
 * trip.
 */
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Upc.Interface.Enumerations;
using Rendario.Applications.AutoFunctions.Datamodel;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.Spectrum;
using Rendario.SharedObjects;
using System;

using GenCameraReadoutArea = Rendario.Applications.Common.Omp.Interface.Types.CameraReadoutArea;
using OmpBeamStopperState = Rendario.Applications.Common.Omp.Interface.BeamStopperState;
using OmpDetectorInsertionState = Rendario.Applications.Common.Omp.Interface.DetectorInsertionState;

namespace BrimeTor.Servers.Implementation.Converters
{
    /// <summary>
    /// Every member is a static method without side effects. Several are extension methods on
    /// string or on an enum, so they can be called as "Full".ConvertFixedReadoutArea() as well as
    /// in the usual static form.
    /// </summary>
    public static class EnumConverter
    {
        public static FocusAdjustmentMethod ConvertFocusMethod(string focusMethod)
        {
            // String switches compare ordinally and are case-sensitive, so "stage_z" or "StageZ"
            // is rejected. Only the underscored "Stage_Z" maps to StageZ. A null string matches no
            // case and reaches the default branch.
            switch (focusMethod)
            {
                case "ObjectiveLens":
                    return FocusAdjustmentMethod.ObjectiveLens;
                case "Stage_Z":
                    return FocusAdjustmentMethod.StageZ;
                default:
                    throw new NotSupportedException($"Focus method '{focusMethod}' is not supported.");
            }
        }

        public static Rendario.Applications.Common.Tasks.AccuracyLevel ConvertAccuracyLevel(string accuracyLevel)
        {
            // Exactly three names are accepted. Anything else, including null or an empty string,
            // throws NotSupportedException, and the message quotes the offending text.
            switch (accuracyLevel)
            {
                case "Coarse":
                    return Rendario.Applications.Common.Tasks.AccuracyLevel.Coarse;
                case "Fine":
                    return Rendario.Applications.Common.Tasks.AccuracyLevel.Fine;
                case "UltraFine":
                    return Rendario.Applications.Common.Tasks.AccuracyLevel.UltraFine;
                default:
                    throw new NotSupportedException($"Accuracy level '{accuracyLevel}' is not supported.");
            }
        }

        public static string ConvertDetectorInsertionState(OmpDetectorInsertionState? ompInsertionState)
        {
            // The parameter is nullable, and a null value matches none of the listed members, so
            // it falls to the default branch. Because a null interpolates as an empty string, the
            // message reads "Unknown insertion state ''.". A value cast from a number outside the
            // named members also ends up there.
            switch (ompInsertionState)
            {
                case OmpDetectorInsertionState.Inserting:
                    return "Inserting";
                case OmpDetectorInsertionState.Inserted:
                    return "Inserted";
                case OmpDetectorInsertionState.Retracting:
                    return "Retracting";
                case OmpDetectorInsertionState.Retracted:
                    return "Retracted";
                case OmpDetectorInsertionState.Error:
                    return "Error";
                default:
                    throw new NotSupportedException($"Unknown insertion state '{ompInsertionState}'.");
            }
        }

        public static string ConvertApertureMechanismState(ApertureMechanismState? ompApertureMechanismState)
        {
            // This conversion is lossy. Inserting, Retracting and Moving all become "Moving", so
            // the text alone cannot recover which transition was in progress, and this class has
            // no text-to-state counterpart for it.
            switch (ompApertureMechanismState)
            {
                case ApertureMechanismState.Inserted:
                    return "Inserted";
                case ApertureMechanismState.Retracted:
                    return "Retracted";
                case ApertureMechanismState.Inserting:
                case ApertureMechanismState.Retracting:
                case ApertureMechanismState.Moving:
                    return "Moving";
                case ApertureMechanismState.Arbitrary:
                    return "Arbitrary";
                // Disabled is reported with InvalidOperationException rather than
                // NotSupportedException. A caller can therefore tell a known but unusable
                // mechanism apart from an unrecognised state value.
                case ApertureMechanismState.Disabled:
                    throw new InvalidOperationException("Aperture mechanism is disabled.");
                case ApertureMechanismState.Error:
                    return "Error";
                default:
                    throw new NotSupportedException($"Unknown state '{ompApertureMechanismState}'.");
            }
        }

        public static string ConvertScreenPosition(ScreenPosition? ompScreenPosition)
        {
            // Only two positions have names. Any other value, or null, throws.
            switch (ompScreenPosition)
            {
                case ScreenPosition.Retracted:
                    return "Retracted";
                case ScreenPosition.Inserted:
                    return "Inserted";
                default:
                    throw new NotSupportedException($"Unknown screen position '{ompScreenPosition}'.");
            }
        }

        public static string FromOmpApertureType(ApertureType? type)
        {
            // Unknown throws InvalidOperationException instead of returning "Unknown". This
            // matches ToOmpApertureType, which has no "Unknown" case, so every string returned
            // here converts back to the same member.
            switch (type)
            {
                case ApertureType.BiPrism:
                    return "BiPrism";
                case ApertureType.Circular:
                    return "Circular";
                case ApertureType.EnergySlit:
                    return "EnergySlit";
                case ApertureType.FaradayCup:
                    return "FaradayCup";
                case ApertureType.PhasePlate:
                    return "PhasePlate";
                case ApertureType.Unknown:
                    throw new InvalidOperationException("Aperture type is unknown.");
                default:
                    throw new NotSupportedException($"Aperture '{type}' is not supported.");
            }
        }

        public static ApertureType ToOmpApertureType(string type)
        {
            // This is the inverse of FromOmpApertureType, and its five spellings must stay
            // identical to the strings returned there. For example, "EnergySlit" yields
            // EnergySlit, which FromOmpApertureType turns back into "EnergySlit".
            switch (type)
            {
                case "BiPrism":
                    return ApertureType.BiPrism;
                case "Circular":
                    return ApertureType.Circular;
                case "EnergySlit":
                    return ApertureType.EnergySlit;
                case "FaradayCup":
                    return ApertureType.FaradayCup;
                case "PhasePlate":
                    return ApertureType.PhasePlate;
                default:
                    throw new NotSupportedException($"Aperture '{type}' is not supported.");
            }
        }

        public static ColumnOperatingMode ToColumnOperatingMode(string opticalMode)
        {
            // Accepts the mixed-case forms "Tem" and "Stem" only, so "TEM" throws. These must
            // match the strings returned by FromColumnOperatingMode.
            switch (opticalMode)
            {
                case "Tem":
                    return ColumnOperatingMode.Tem;
                case "Stem":
                    return ColumnOperatingMode.Stem;
                default:
                    throw new NotSupportedException($"Unknown optical mode '{opticalMode}'.");
            }
        }

        public static string FromColumnOperatingMode(ColumnOperatingMode? columnOperatingMode)
        {
            // This is the reverse of ToColumnOperatingMode. A null mode throws with an empty name
            // in the message.
            switch (columnOperatingMode)
            {
                case ColumnOperatingMode.Tem:
                    return "Tem";
                case ColumnOperatingMode.Stem:
                    return "Stem";
                default:
                    throw new NotSupportedException($"Unknown optical mode '{columnOperatingMode}'.");
            }
        }

        public static Rendario.Applications.Common.Omp.Interface.ProjectionMode ToProjectionMode(string projectorMode)
        {
            // "Imaging" is also accepted by ToEnergyFilterMode, but the two methods return
            // different enumerations, so the caller's choice of method decides the meaning.
            switch (projectorMode)
            {
                case "Imaging":
                    return Rendario.Applications.Common.Omp.Interface.ProjectionMode.Imaging;
                case "Diffraction":
                    return Rendario.Applications.Common.Omp.Interface.ProjectionMode.Diffraction;
                default:
                    throw new NotSupportedException($"Unknown projector mode '{projectorMode}'.");
            }
        }

        public static string FromProjectionMode(Rendario.Applications.Common.Omp.Interface.ProjectionMode? projectionMode)
        {
            // This is the inverse of ToProjectionMode, with the same two spellings.
            switch (projectionMode)
            {
                case Rendario.Applications.Common.Omp.Interface.ProjectionMode.Imaging:
                    return "Imaging";
                case Rendario.Applications.Common.Omp.Interface.ProjectionMode.Diffraction:
                    return "Diffraction";
                default:
                    throw new NotSupportedException($"Unknown projector mode '{projectionMode}'.");
            }
        }

        public static ProbeMode ToOmpProbeMode(string probeMode)
        {
            // The spellings must match those in FromOmpProbeMode so that a probe mode read and
            // written back keeps its value.
            switch (probeMode)
            {
                case "NanoProbe":
                    return ProbeMode.NanoProbe;
                case "MicroProbe":
                    return ProbeMode.MicroProbe;
                default:
                    throw new NotSupportedException($"Unknown probe mode '{probeMode}'.");
            }
        }

        public static string FromOmpProbeMode(ProbeMode? probeMode)
        {
            // Maps the two probe modes back to the names accepted by ToOmpProbeMode. Null and
            // unlisted values throw.
            switch (probeMode)
            {
                case ProbeMode.NanoProbe:
                    return "NanoProbe";
                case ProbeMode.MicroProbe:
                    return "MicroProbe";
                default:
                    throw new NotSupportedException($"Unknown probe mode '{probeMode}'.");
            }
        }

        public static string ConvertHolderType(Holder? holder)
        {
            // One-way conversion. None and Unspecified are returned as ordinary text rather than
            // treated as errors, so callers must check for those strings themselves.
            switch (holder)
            {
                case Holder.None:
                    return "None";
                case Holder.SingleTilt:
                    return "SingleTilt";
                case Holder.DoubleTilt:
                    return "DoubleTilt";
                case Holder.Unspecified:
                    return "Unspecified";
                case Holder.DualAxis:
                    return "DualAxis";
                case Holder.Polara:
                    return "Polara";
                case Holder.RotationAxis:
                    return "RotationAxis";
                default:
                    throw new NotSupportedException($"Unsupported holder type '{holder}'.");
            }
        }

        public static string ConvertVacuumState(VacuumStatus? vacuumStatus)
        {
            // Unknown is passed through as the text "Unknown" rather than raising, unlike the
            // aperture-type conversion. Only a null or unlisted value throws.
            switch (vacuumStatus)
            {
                case VacuumStatus.Unknown:
                    return "Unknown";
                case VacuumStatus.VacuumOff:
                    return "VacuumOff";
                case VacuumStatus.Busy:
                    return "Busy";
                case VacuumStatus.BufferCycle:
                    return "BufferCycle";
                case VacuumStatus.Ready:
                    return "Ready";
                case VacuumStatus.CryoCycleConditionColumn:
                    return "CryoCycleConditionColumn";
                default:
                    throw new NotSupportedException($"Unknown vacuum state '{vacuumStatus}'.");
            }
        }

        public static string ConvertColumnValvesState(ValveState? valveState)
        {
            // NotAllowed is a reportable state and is returned as text. Only null or unlisted
            // values throw.
            switch (valveState)
            {
                case ValveState.NotAllowed:
                    return "NotAllowed";
                case ValveState.Closed:
                    return "Closed";
                case ValveState.Opened:
                    return "Opened";
                default:
                    throw new NotSupportedException($"Unknown column valves state '{valveState}'.");
            }
        }

        public static ObjectiveLensMode ToObjectiveLensMode(string mode)
        {
            // Script text uses the short codes "LM" and "HM", while the enumeration uses the full
            // names. FromObjectiveLensMode reverses exactly this mapping, and "Lorentz" keeps the
            // same spelling on both sides.
            switch (mode)
            {
                case "LM":
                    return ObjectiveLensMode.LowMagnification;
                case "HM":
                    return ObjectiveLensMode.HighMagnification;
                case "Lorentz":
                    return ObjectiveLensMode.Lorentz;
                default:
                    throw new NotSupportedException($"Unknown objective lens mode '{mode}'.");
            }
        }

        public static string FromObjectiveLensMode(ObjectiveLensMode? mode)
        {
            // Produces the short codes accepted by ToObjectiveLensMode, so LowMagnification
            // becomes "LM" and converts back unchanged.
            switch (mode)
            {
                case ObjectiveLensMode.LowMagnification:
                    return "LM";
                case ObjectiveLensMode.HighMagnification:
                    return "HM";
                case ObjectiveLensMode.Lorentz:
                    return "Lorentz";
                default:
                    throw new NotSupportedException($"Unknown objective lens mode '{mode}'.");
            }
        }

        public static (IlluminationMode, IlluminationProbeSubMode?) ToIlluminationMode(string mode)
        {
            // The sub-mode starts as null and is set only for the two probe names. Every non-probe
            // mode therefore returns a null second item.
            IlluminationProbeSubMode? subMode = null;
            IlluminationMode mainMode;

            switch (mode)
            {
                case "Parallel":
                    mainMode = IlluminationMode.Parallel;
                    break;
                // Two script names share the main mode Probe and differ only by sub-mode. For
                // example, "ProbeLargeAngle" returns (Probe, ProbeLargeAngle) and "Probe" returns
                // (Probe, Probe).
                case "Probe":
                    mainMode = IlluminationMode.Probe;
                    subMode = IlluminationProbeSubMode.Probe;
                    break;
                case "ProbeLargeAngle":
                    mainMode = IlluminationMode.Probe;
                    subMode = IlluminationProbeSubMode.ProbeLargeAngle;
                    break;
                case "C2Off":
                    mainMode = IlluminationMode.C2Off;
                    break;
                case "C3Off":
                    mainMode = IlluminationMode.C3Off;
                    break;
                default:
                    throw new NotSupportedException($"Unknown illumination mode '{mode}'.");
            }
            
            // mainMode is definitely assigned here because every case that does not throw sets it
            // before break.
            return (mainMode, subMode);
        }

        public static string FromIlluminationMode((IlluminationMode?, IlluminationProbeSubMode?) illuminationMode)
        {
            // Deconstructs the tuple so the main mode decides the branch. The sub-mode is
            // consulted only when the main mode is Probe and is ignored otherwise, so (Parallel,
            // ProbeLargeAngle) still yields "Parallel".
            var (mainMode, subMode) = illuminationMode;

            switch (mainMode)
            {
                case IlluminationMode.Parallel:
                    return "Parallel";
                case IlluminationMode.Probe:
                    // A Probe main mode with a null or unlisted sub-mode cannot be named and
                    // throws. The message interpolates the whole tuple, so both parts appear.
                    switch (subMode)
                    {
                        case IlluminationProbeSubMode.Probe:
                            return "Probe";
                        case IlluminationProbeSubMode.ProbeLargeAngle:
                            return "ProbeLargeAngle";
                        default:
                            throw new NotSupportedException($"Unknown illumination probe sub mode '{illuminationMode}'.");
                    }
                case IlluminationMode.C2Off:
                    return "C2Off";
                case IlluminationMode.C3Off:
                    return "C3Off";
                // An unset main mode is reported with InvalidOperationException. This keeps "not
                // set" distinct from an unrecognised value, which throws NotSupportedException in
                // the default branch.
                case null:
                    throw new InvalidOperationException("Illumination mode is not set.");
                default:
                    throw new NotSupportedException($"Unknown illumination mode '{illuminationMode}'.");
            }
        }

        /// <summary>
        /// This accepts the same three names as ToRendarioSharedObjectFixedReadoutArea but returns a
        /// different enumeration. The two methods must list the same names so a script value means
        /// the same area in both.
        /// </summary>
        public static GenCameraReadoutArea ConvertFixedReadoutArea(this string fixedReadoutArea)
        {
            // Being an extension method, this can be invoked on a null string reference. The null
            // then matches no case and throws NotSupportedException rather than a null-reference
            // error.
            switch (fixedReadoutArea)
            {
                case "Full":
                    return GenCameraReadoutArea.Full;
                case "Half":
                    return GenCameraReadoutArea.Half;
                case "Quarter":
                    return GenCameraReadoutArea.Quarter;
                default:
                    throw new NotSupportedException($"Fixed readout area '{fixedReadoutArea}' is not supported.");
            }
        }

        public static Rendario.Applications.Common.Omp.Interface.EnergyFilterMode ToEnergyFilterMode(string energyFilterMode)
        {
            // "EELS" must be upper case, and the accepted names must stay in step with
            // FromEnergyFilterMode.
            switch (energyFilterMode)
            {
                case "Imaging":
                    return Rendario.Applications.Common.Omp.Interface.EnergyFilterMode.Imaging;
                case "EELS":
                    return Rendario.Applications.Common.Omp.Interface.EnergyFilterMode.EELS;
                default:
                    throw new NotSupportedException($"Energy filter mode '{energyFilterMode}' is not supported.");
            }
        }

        public static string FromEnergyFilterMode(Rendario.Applications.Common.Omp.Interface.EnergyFilterMode? energyFilterMode)
        {
            // This is the reverse of ToEnergyFilterMode. Null throws with an empty name in the
            // message.
            switch (energyFilterMode)
            {
                case Rendario.Applications.Common.Omp.Interface.EnergyFilterMode.Imaging:
                    return "Imaging";
                case Rendario.Applications.Common.Omp.Interface.EnergyFilterMode.EELS:
                    return "EELS";
                default:
                    throw new NotSupportedException($"Energy filter mode '{energyFilterMode}' is not supported.");
            }
        }


        public static CorrectAberrationMethod ToCorrectAberrationMethod(string optiStemMethod)
        {
            // Only two method names are accepted, and neither prefix nor partial matches are
            // tried, so "C1A1" and "C1" are distinct exact cases.
            switch (optiStemMethod)
            {
                case "C1A1":
                    return CorrectAberrationMethod.C1A1;
                case "C1":
                    return CorrectAberrationMethod.C1;
                default:
                    throw new NotSupportedException($"OptiStem method '{optiStemMethod}' is not supported.");
            }
        }

        public static string FromUpcAptState(UpcAptExperimentState? state)
        {
            // Produces the six names accepted by ToUpcAptExperimentState, so a state written out
            // here can be parsed back to the same member.
            switch (state)
            {
                case UpcAptExperimentState.Tem:
                    return "Tem";
                case UpcAptExperimentState.Apt:
                    return "Apt";
                case UpcAptExperimentState.LoadableItemExchange:
                    return "LoadableItemExchange";
                case UpcAptExperimentState.HvEField:
                    return "HvEField";
                case UpcAptExperimentState.Holo:
                    return "Holo";
                case UpcAptExperimentState.Tomo:
                    return "Tomo";
                default:
                    throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.");
            }
        }

        public static UpcAptExperimentState ToUpcAptExperimentState(string state)
        {
            // This is the inverse of FromUpcAptState. Adding a state requires a case in both
            // methods, or the round trip fails with NotSupportedException.
            switch (state)
            {
                case "Tem":
                    return UpcAptExperimentState.Tem;
                case "Apt":
                    return UpcAptExperimentState.Apt;
                case "LoadableItemExchange":
                    return UpcAptExperimentState.LoadableItemExchange;
                case "HvEField":
                    return UpcAptExperimentState.HvEField;
                case "Holo":
                    return UpcAptExperimentState.Holo;
                case "Tomo":
                    return UpcAptExperimentState.Tomo;
                default:
                    throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.");
            }
        }

        public static string FromUpcChargingState(this ChargingState state)
        {
            // The parameter is not nullable, so only a numeric value outside the named members can
            // reach the default branch. Unspecified is returned as text, not rejected.
            switch (state)
            {
                case ChargingState.Standby:
                    return "Standby";
                case ChargingState.Charging:
                    return "Charging";
                case ChargingState.HoldingTemperature:
                    return "HoldingTemperature";
                case ChargingState.Discharged:
                    return "Discharged";
                case ChargingState.Servicing:
                    return "Servicing";
                case ChargingState.Unspecified:
                    return "Unspecified";
                default:
                    throw new NotSupportedException($"Charging state '{state}' is not supported.");
            }
        }

        public static ExposureTimeType ToEdsExposureTimeType(this string exposureTimeType)
        {
            // Extension on string. The two exposure-time names must match exactly. Other text, or
            // a null receiver, throws.
            switch (exposureTimeType)
            {
                case "LiveTime":
                    return ExposureTimeType.LiveTime;
                case "RealTime":
                    return ExposureTimeType.RealTime;
                default:
                    throw new NotSupportedException($"Exposure time type '{exposureTimeType}' is not supported.");
            }
        }

        public static string FromUpcResultQuality(this ResultQuality resultQuality)
        {
            // Three qualities are named. Any other underlying value throws rather than being
            // formatted numerically.
            switch (resultQuality)
            {
                case ResultQuality.Bad:
                    return "Bad";
                case ResultQuality.Good:
                    return "Good";
                case ResultQuality.Improved:
                    return "Improved";
                default:
                    throw new NotSupportedException($"Result quality '{resultQuality}' is not supported.");
            }
        }

        public static ImageCorrectorPhaseSign ToUpcImageCorrectorPhaseSign(string phaseSign)
        {
            // "Zero" is a third accepted sign alongside the two signed ones. Any other spelling
            // throws.
            switch (phaseSign)
            {
                case "Positive":
                    return ImageCorrectorPhaseSign.Positive;
                case "Negative":
                    return ImageCorrectorPhaseSign.Negative;
                case "Zero":
                    return ImageCorrectorPhaseSign.Zero;
                default:
                    throw new NotSupportedException($"Phase sign '{phaseSign}' is not supported.");
            }
        }

        public static FixedReadoutArea ToRendarioSharedObjectFixedReadoutArea(this string fixedReadoutArea)
        {
            // A null receiver is accepted as a call target because this is an extension method,
            // and it ends in the default branch with an empty name in the message.
            switch (fixedReadoutArea)
            {
                case "Full":
                    return FixedReadoutArea.Full;
                case "Half":
                    return FixedReadoutArea.Half;
                case "Quarter":
                    return FixedReadoutArea.Quarter;
                default:
                    throw new NotSupportedException($"Fixed readout area '{fixedReadoutArea}' is not supported.");
            }
        }

        public static ApertureMechanismId ToOmpApertureMechanismId(this string id)
        {
            // Accepts the six mechanism names returned by FromOmpApertureMechanismId, so each
            // named mechanism converts back to the same member. "SA" must be upper case.
            switch (id)
            {
                case "C1":
                    return ApertureMechanismId.C1;
                case "C2":
                    return ApertureMechanismId.C2;
                case "C3":
                    return ApertureMechanismId.C3;
                case "Objective":
                    return ApertureMechanismId.Objective;
                case "SA":
                    return ApertureMechanismId.SA;
                case "TransferLens":
                    return ApertureMechanismId.TransferLens;
                default:
                    throw new NotSupportedException($"Aperture mechanism '{id}' is not supported.");
            }
        }

        public static string FromOmpApertureMechanismId(this ApertureMechanismId id)
        {
            // The default branch returns id.ToString() instead of throwing. A member not listed
            // here still yields its enum name, and a value with no name yields its number as text.
            // Such text may then be rejected by ToOmpApertureMechanismId.
            switch (id)
            {
                case ApertureMechanismId.C1:
                    return "C1";
                case ApertureMechanismId.C2:
                    return "C2";
                case ApertureMechanismId.C3:
                    return "C3";
                case ApertureMechanismId.Objective:
                    return "Objective";
                case ApertureMechanismId.SA:
                    return "SA";
                case ApertureMechanismId.TransferLens:
                    return "TransferLens";
                default:
                    return id.ToString();
            }
        }

        public static string FromImagingSpectrumEncoding(this SpectrumEncoding spectrumEncoding)
        {
            // Returns the same three encoding names as FromDataTransportEncoding. Spectra from
            // either source therefore describe their element type with one shared vocabulary.
            switch (spectrumEncoding)
            {
                case SpectrumEncoding.uint8:
                    return "uint8";
                case SpectrumEncoding.uint16:
                    return "uint16";
                case SpectrumEncoding.uint32:
                    return "uint32";
                default:
                    throw new NotSupportedException($"Unsupported spectrum encoding: '{spectrumEncoding}'.");
            }
        }

        public static string FromDataTransportEncoding(this EelsEncoding dataTypeEncoding)
        {
            // Maps the EELS data-transport names onto the short forms used by
            // FromImagingSpectrumEncoding. For example, UnsignedShort becomes "uint16", the same
            // text produced for SpectrumEncoding.uint16.
            switch (dataTypeEncoding)
            {
                case EelsEncoding.UnsignedByte:
                    return "uint8";
                case EelsEncoding.UnsignedShort:
                    return "uint16";
                case EelsEncoding.UnsignedInteger:
                    return "uint32";
                default:
                    throw new NotSupportedException($"Unsupported data type encoding: '{dataTypeEncoding}'.");
            }
        }

        public static string FromOmpBeamStopperState(this OmpBeamStopperState beamStopperState)
        {
            // HalfInserted, Busy and Unknown are all returned as text. Only an underlying value
            // outside the named members throws.
            switch (beamStopperState)
            {
                case OmpBeamStopperState.Inserted:
                    return "Inserted";
                case OmpBeamStopperState.HalfInserted:
                    return "HalfInserted";
                case OmpBeamStopperState.Retracted:
                    return "Retracted";
                case OmpBeamStopperState.Busy:
                    return "Busy";
                case OmpBeamStopperState.Unknown:
                    return "Unknown";
                default:
                    throw new NotSupportedException($"Unsupported beam stopper state '{beamStopperState}'.");
            }
        }
    }
}
