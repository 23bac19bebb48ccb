using System;
using BrimeTor.Upc;
using BrimeTor.Upc.Interfaces;
using Rendario.Applications.AutoFunctions.BusinessLogic;
using Rendario.Applications.AutoFunctions.Datamodel;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using CorrectorResultQuality=BrimeTor.Upc.Interfaces.Enumerations.CorrectorResultQuality;
using UpcAptExperimentState=BrimeTor.Upc.Interfaces.Enumerations.UpcAptExperimentState;
using UpcAperture=BrimeTor.Upc.Interfaces.Enumerations.UpcAperture;
using ImageCorrectorPhaseSign=BrimeTor.Upc.Interfaces.Enumerations.ImageCorrectorPhaseSign;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters
{

  /// <summary>
  /// Class for conversion of string values to TEM native enum values.
  /// </summary>
  public static class EnumConverter
  {

    /// <summary>
    /// Converts a string value to FocusAdjustmentMethod enum member.
    /// </summary>
    /// <param name="focusMethod">Focus method represented as a string value.</param>
    /// <returns>Appropriate FocusAdjustmentMethod enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The focus method is not supported.</exception>
    public static FocusAdjustmentMethod ConvertFocusMethod(string focusMethod)
    {
      // String switches compare exactly and are case sensitive, so "stage_z" is rejected; a null
      // string also reaches the default branch.
      switch (focusMethod)
      {
        case "Stage_Z":
          return FocusAdjustmentMethod.Stage_Z;
        case "ObjectiveLens":
          return FocusAdjustmentMethod.ObjectiveLens;

        default:
          // A null input is joined as empty text, so the message then shows two quotes with
          // nothing between.
          throw new NotSupportedException("Focus method '" + focusMethod + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts a string value to AccuracyLevel enum member.
    /// </summary>
    /// <param name="accuracyLevel">Accuracy level represented as a string value.</param>
    /// <returns>Appropriate AccuracyLevel enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The accuracy level is not supported.</exception>
    public static AccuracyLevel ConvertAccuracyLevel(string accuracyLevel)
    {
      switch (accuracyLevel)
      {
        case "Coarse":
          return AccuracyLevel.Coarse;
        case "Fine":
          return AccuracyLevel.Fine;
        case "UltraFine":
          return AccuracyLevel.UltraFine;

        default:
          throw new NotSupportedException("Accuracy level '" + accuracyLevel + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts a DetectorInsertionState enum member to its string representation.
    /// </summary>
    /// <param name="ompInsertionState">Detector insertion state represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate DetectorInsertionState enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The insertion state is not supported.</exception>
    public static string ConvertDetectorInsertionState(DetectorInsertionState? ompInsertionState)
    {
      // A null value skips the switch and reaches the throw below, the same as a value with no
      // case.
      if (ompInsertionState != null)
      {
        switch (ompInsertionState.Value)
        {
          case DetectorInsertionState.Inserting:
            return "Inserting";
          case DetectorInsertionState.Inserted:
            return "Inserted";
          case DetectorInsertionState.Retracting:
            return "Retracting";
          case DetectorInsertionState.Retracted:
            return "Retracted";
          case DetectorInsertionState.Error:
            return "Error";
        }
      }

      // Reached for null and for any value without a case, so this method never returns null.
      throw new NotSupportedException(string.Format("Unknown insertion state '{0}'.", ompInsertionState));
    }

    /// <summary>
    /// Converts an ApertureMechanismState enum member to its string representation.
    /// </summary>
    /// <param name="ompApertureMechanismState">Aperture mechanism state represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ApertureMechanismState enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The aperture mechanism state is not supported.</exception>
    public static string ConvertApertureMechanismState(ApertureMechanismState? ompApertureMechanismState)
    {
      if (ompApertureMechanismState != null)
      {
        switch (ompApertureMechanismState.Value)
        {
          case ApertureMechanismState.Inserted:
            return "Inserted";
          case ApertureMechanismState.Retracted:
            return "Retracted";
          // Static deliberately joins the "Moving" group, so it shares the string of the two
          // states below.
          case ApertureMechanismState.Static:
            // Static, Moving and Inserting all report "Moving", so this string cannot be turned
            // back into one specific mechanism state.
            return "Moving";
          case ApertureMechanismState.Moving:
            return "Moving";
          case ApertureMechanismState.Inserting:
            return "Moving";
          case ApertureMechanismState.Arbitrary:
            return "Arbitrary";
          case ApertureMechanismState.Error:
            return "Error";
          case ApertureMechanismState.Disabled:
            // Disabled throws InvalidOperationException rather than NotSupportedException, so
            // callers can tell a known but unusable mechanism from an unknown value.
            throw new InvalidOperationException("Aperture mechanism is disabled.");
        }
      }

      // A null state and any enum value without a case both end here, so this method never returns
      // null.
      throw new NotSupportedException(string.Format("Unknown state '{0}'.", ompApertureMechanismState));
    }

    /// <summary>
    /// Converts an ScreenPosition enum member to its string representation.
    /// </summary>
    /// <param name="ompScreenPosition">Screen position represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ScreenPosition enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The screen position is not supported.</exception>
    public static string ConvertScreenPosition(ScreenPosition? ompScreenPosition)
    {
      if (ompScreenPosition != null)
      {
        switch (ompScreenPosition.Value)
        {
          case ScreenPosition.Retracted:
            return "Retracted";
          case ScreenPosition.Inserted:
            return "Inserted";
        }
      }

      // Reached for null and for any position other than Retracted and Inserted.
      throw new NotSupportedException(string.Format("Unknown screen position '{0}'.", ompScreenPosition));
    }

    /// <summary>
    /// Converts ApertureType enum value to its string representation.
    /// </summary>
    /// <param name="type">ApertureType enum value.</param>
    /// <returns>String representation of ApertureType value.</returns>
    /// <exception cref="System.NotSupportedException">The aperture type is not supported.</exception>
    /// <exception cref="System.InvalidOperationException">The aperture type is not set (None).</exception>
    public static string FromOmpApertureType(ApertureType? type)
    {
      // A null type skips the switch and is reported as not supported below, not as None.
      if (type != null)
      {
        switch (type.Value)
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
          case ApertureType.None:
            // None is a known member but has no string form, so it throws
            // InvalidOperationException; the NotSupportedException below is kept for null and
            // values without a case.
            throw new InvalidOperationException("Aperture type is unknown.");
        }
      }

      throw new NotSupportedException(string.Format("Aperture '{0}' is not supported.", type));
    }

    /// <summary>
    /// Converts aperture string to ApertureType enum value.
    /// </summary>
    /// <param name="type">Type of aperture represented in string format.</param>
    /// <returns>Converted ApertureType enum value.</returns>
    /// <exception cref="System.NotSupportedException">Requested type of aperture is not supported.</exception>
    public static ApertureType ToOmpApertureType(string type)
    {
      // No "None" string is accepted, so every type this returns can be turned back by
      // FromOmpApertureType without hitting the InvalidOperationException.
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
          throw new NotSupportedException("Aperture '" + type + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts string value to ColumnOperatingMode enum member.
    /// </summary>
    /// <param name="opticalMode">Optical mode represented as a string value.</param>
    /// <returns>Appropriate ColumnOperatingMode enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The optical mode is not supported.</exception>
    public static ColumnOperatingMode ToColumnOperatingMode(string opticalMode)
    {
      // Accepts exactly the two strings that FromColumnOperatingMode produces, so the pair round
      // trips.
      switch (opticalMode)
      {
        case "Tem":
          return ColumnOperatingMode.Tem;
        case "Stem":
          return ColumnOperatingMode.Stem;

        default:
          throw new NotSupportedException("Unknown optical mode '" + opticalMode + "'.");
      }
    }

    /// <summary>
    /// Converts ColumnOperatingMode enum member to its string representation.
    /// </summary>
    /// <param name="columnOperatingMode">Column operating mode represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ColumnOperatingMode enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">The optical mode is not supported.</exception>
    public static string FromColumnOperatingMode(ColumnOperatingMode? columnOperatingMode)
    {
      if (columnOperatingMode != null)
      {
        switch (columnOperatingMode.Value)
        {
          case ColumnOperatingMode.Tem:
            return "Tem";
          case ColumnOperatingMode.Stem:
            return "Stem";
        }
      }

      throw new NotSupportedException(string.Format("Unknown optical mode '{0}'.", columnOperatingMode));
    }

    /// <summary>
    /// Converts string value to OMP ProjectionMode enum member.
    /// </summary>
    /// <param name="projectorMode">Projection mode represented as a string value.</param>
    /// <returns>Appropriate ProjectionMode enum member (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">Specified projection mode is not supported.</exception>
    public static ProjectionMode ToProjectionMode(string projectorMode)
    {
      // Accepts exactly the two strings that FromProjectionMode produces, so the pair round trips.
      switch (projectorMode)
      {
        case "Imaging":
          return ProjectionMode.Imaging;
        case "Diffraction":
          return ProjectionMode.Diffraction;

        default:
          throw new NotSupportedException("Unknown projector mode '" + projectorMode + "'.");
      }
    }

    /// <summary>
    /// Converts OMP ProjectionMode enum member to its string representation.
    /// </summary>
    /// <param name="projectionMode">Projection mode represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ProjectionMode enum member. (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">Specified projection mode is not supported.</exception>
    public static string FromProjectionMode(ProjectionMode? projectionMode)
    {
      if (projectionMode != null)
      {
        switch (projectionMode.Value)
        {
          case ProjectionMode.Imaging:
            return "Imaging";
          case ProjectionMode.Diffraction:
            return "Diffraction";
        }
      }

      throw new NotSupportedException(string.Format("Unknown projector mode '{0}'.", projectionMode));
    }

    /// <summary>
    /// Converts string value to OMP ProbeMode enum member.
    /// </summary>
    /// <param name="probeMode">Probe mode represented as a string value.</param>
    /// <returns>Appropriate ProbeMode enum member (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">Specified probe mode is not supported.</exception>
    public static ProbeMode ToOmpProbeMode(string probeMode)
    {
      // Accepts exactly the two strings that FromOmpProbeMode produces, so the pair round trips.
      switch (probeMode)
      {
        case "NanoProbe":
          return ProbeMode.NanoProbe;
        case "MicroProbe":
          return ProbeMode.MicroProbe;

        default:
          throw new NotSupportedException("Unknown probe mode '" + probeMode + "'.");
      }
    }

    /// <summary>
    /// Converts OMP ProbeMode enum member to string representation.
    /// </summary>
    /// <param name="probeMode">Probe mode represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ProbeMode enum member (Never returns null.)</returns>
    /// <exception cref="System.NotSupportedException">Specified probe mode is not supported.</exception>
    public static string FromOmpProbeMode(ProbeMode? probeMode)
    {
      if (probeMode != null)
      {
        // The switch is on the nullable itself; null is already excluded above, so it behaves like
        // switching on probeMode.Value.
        switch (probeMode)
        {
          case ProbeMode.NanoProbe:
            return "NanoProbe";
          case ProbeMode.MicroProbe:
            return "MicroProbe";
        }
      }
      throw new NotSupportedException(string.Format("Unknown probe mode '{0}'.", probeMode));
    }

    /// <summary>
    /// Converts Holder enum value to its string representation.
    /// </summary>
    /// <param name="holder"> 
    /// Holder type represented as a OMP enum member. 
    /// <remarks>
    /// It is necessary to use nullable type because IOm does not guarantee that holder type will be defined and send value one of this enumeration.
    /// </remarks>
    /// </param>
    /// <returns>String representation of appropriate holder type.</returns>
    /// <exception cref="NotSupportedException">It is not known given string representation of holder type.</exception>
    public static string ConvertHolderType(Holder? holder)
    {
      // A null holder skips the switch and throws below, which is why the parameter is nullable.
      if (holder != null)
      {
        // The switch is on the nullable itself; null is already excluded above, so every case
        // compares against a value.
        switch (holder)
        {
          // None and Unspecified are both returned as text here, unlike ApertureType.None, which
          // throws.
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
        }
      }

      throw new NotSupportedException(string.Format("Unsupported holder type '{0}'.", holder));

    }

    /// <summary>
    /// Converts VacuumStatus enum value to its string representation.
    /// </summary>
    /// <param name="vacuumStatus">Vacuum status represented as a OMP enum member</param>
    /// <returns>String representation of appropriate VacuumStatus enum member.</returns>
    /// <exception cref="System.NotSupportedException">Vacuum status is not supported.</exception>
    public static string ConvertVacuumState(VacuumStatus? vacuumStatus)
    {
      if (vacuumStatus != null)
      {
        switch (vacuumStatus.Value)
        {
          // Unknown is a real member and is returned as text; only null and values without a case
          // throw.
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
          case VacuumStatus.CryoCycle:
            // The string differs from the member name, so code that relies on the enum name would
            // not see "CryoCycleConditionColumn".
            return "CryoCycleConditionColumn";
        }
      }
      throw new NotSupportedException(string.Format("Unknown vacuum state '{0}'.", vacuumStatus));
    }

    /// <summary>
    /// Converts ValveState (column valves state) enum value to its string representation.
    /// </summary>
    /// <param name="valveState">Column valves state represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ValveState enum member.</returns>
    /// <exception cref="System.NotSupportedException">ValveState is not supported.</exception>
    public static string ConvertColumnValvesState(ValveState? valveState)
    {
      // NotAllowed is a real state and is returned as text; only null and values without a case
      // throw.
      if (valveState != null)
      {
        switch (valveState.Value)
        {
          case ValveState.NotAllowed:
            return "NotAllowed";
          case ValveState.Closed:
            return "Closed";
          case ValveState.Opened:
            return "Opened";
        }
      }
      throw new NotSupportedException(string.Format("Unknown column valves state '{0}'.", valveState));
    }

    /// <summary>
    /// Converts ObjectiveLensMode string value to its ObjectiveLens mode enum representation.
    /// </summary>
    /// <param name="mode">Objective lens mode represented as a OMP string value.</param>
    /// <returns>ObjectiveLens enum member</returns>
    /// <exception cref="NotSupportedException">ObjectiveLens mode not supported.</exception>
    public static ObjectiveLensMode ToObjectiveLensMode(string mode)
    {
      // Accepts exactly the three strings that FromObjectiveLensMode produces, so the pair round
      // trips.
      switch (mode)
      {
        case "LM":
          return ObjectiveLensMode.LM;
        case "HM":
          return ObjectiveLensMode.HM;
        case "Lorentz":
          return ObjectiveLensMode.Lorentz;
        default:
          throw new NotSupportedException("Unknown objective lens mode '" + mode + "'.");
      }
    }

    /// <summary>
    /// Converts OMP ObjectiveLensMode enum member to its string representation.
    /// </summary>
    /// <param name="mode">Objective lens mode represented as a OMP enum member.</param>
    /// <returns>String representation of appropriate ObjectiveLensMode enum member.</returns>
    /// <exception cref="NotSupportedException">Specified objective lens mode is not supported.</exception>
    public static string FromObjectiveLensMode(ObjectiveLensMode? mode)
    {
      if (mode != null)
      {
        switch (mode.Value)
        {
          case ObjectiveLensMode.LM:
            return "LM";
          case ObjectiveLensMode.HM:
            return "HM";
          case ObjectiveLensMode.Lorentz:
            return "Lorentz";
        }
      }

      throw new NotSupportedException(string.Format("Unknown objective lens mode '{0}'.", mode));
    }

    /// <summary>
    /// Converts illumination mode string to its illumination enum representation.
    /// </summary>
    /// <param name="mode">Illumination mode represented as a OMP string value.</param>
    /// <returns>IlluminationModes enum member and optional IlluminationProbeSubMode.</returns>
    public static (IlluminationMode, IlluminationProbeSubMode?) ToIlluminationMode(string mode)
    {
      IlluminationMode illuminationMode;
      // Only the two probe strings set a sub mode; Parallel, C2Off and C3Off return null as the
      // second item.
      IlluminationProbeSubMode? subMode = null;

      switch (mode)
      {
        case "Parallel":
          illuminationMode = IlluminationMode.Parallel;
          break;
        // "Probe" and "ProbeLargeAngle" share ConvergentBeam and differ only by sub mode, so the
        // tuple must be kept together for the reverse conversion to pick the right string.
        case "Probe":
          illuminationMode = IlluminationMode.ConvergentBeam;
          subMode = IlluminationProbeSubMode.Convergent;
          break;
        case "ProbeLargeAngle":
          illuminationMode = IlluminationMode.ConvergentBeam;
          subMode = IlluminationProbeSubMode.LargeCollectionAngle;
          break;
        case "C2Off":
          illuminationMode = IlluminationMode.C2Off;
          break;
        case "C3Off":
          illuminationMode = IlluminationMode.C3Off;
          break;
        default:
          throw new NotSupportedException("Unknown illumination mode '" + mode + "'.");
      }

      return (illuminationMode, subMode);
    }

    /// <summary>
    /// Converts OMP IlluminationMode enum member to its string representation.
    /// </summary>
    /// <param name="illuminationMode">Illumination mode represented as a OMP enum member and optional IlluminationProbeSubMode.</param>
    /// <returns>String representation of appropriate IlluminationMode enum member.</returns>
    /// <exception cref="NotSupportedException">Specified illumination mode is not supported.</exception>
    public static string FromIlluminationMode((IlluminationMode?, IlluminationProbeSubMode?) illuminationMode)
    {
      // The sub mode in Item2 is only read for ConvergentBeam; for any other mode it is ignored,
      // even when set.
      switch (illuminationMode.Item1)
      {
        case IlluminationMode.Parallel:
          return "Parallel";

        case IlluminationMode.ConvergentBeam:
          // A ConvergentBeam mode with a null or unknown sub mode has no string and throws below.
          switch (illuminationMode.Item2)
          {
            case IlluminationProbeSubMode.Convergent:
              return "Probe";
            case IlluminationProbeSubMode.LargeCollectionAngle:
              return "ProbeLargeAngle";
          }

          // The whole tuple is formatted into the message, so both the mode and the sub mode show
          // up.
          throw new NotSupportedException(string.Format("Unknown illumination probe sub mode '{0}'.", illuminationMode));

        case IlluminationMode.C2Off:
          return "C2Off";

        case IlluminationMode.C3Off:
          return "C3Off";

        // A missing mode throws InvalidOperationException, while an unknown mode throws
        // NotSupportedException in the default branch.
        case null:
          throw new InvalidOperationException("Illumination mode is not set.");

        default:
          throw new NotSupportedException(string.Format("Unknown illumination mode '{0}'.", illuminationMode));
      }
    }        

    /// <summary>
    /// Converts a string value to Camera CameraReadoutArea enumeration member.
    /// </summary>
    /// <param name="fixedReadoutArea">Readout area represented as a string value.</param>
    /// <returns>Appropriate CameraReadoutArea enumeration member (Never returns null).</returns>
    /// <exception cref="NotSupportedException">Specified readout area is not supported.</exception>
    public static Rendario.Applications.Common.Omp.Interface.Types.CameraReadoutArea ConvertFixedReadoutArea(string fixedReadoutArea)
    {
      switch (fixedReadoutArea)
      {
        case "Full":
          // The public strings and the enum names differ: "Half" gives Center and "Quarter" gives
          // Eighth.
          return Rendario.Applications.Common.Omp.Interface.Types.CameraReadoutArea.Full;
        case "Half":
          // "Half" selects Center, the same choice ToRendarioSharedObjectFixedReadoutArea makes for its
          // own enum.
          return Rendario.Applications.Common.Omp.Interface.Types.CameraReadoutArea.Center;
        case "Quarter":
          // "Quarter" selects Eighth, the same choice ToRendarioSharedObjectFixedReadoutArea makes for
          // its own enum.
          return Rendario.Applications.Common.Omp.Interface.Types.CameraReadoutArea.Eighth;
        default:
          throw new NotSupportedException("Fixed readout area '" + fixedReadoutArea + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts a string value to EnergyFilterMode enumeration member.
    /// </summary>
    /// <param name="energyFilterMode">Energy filter mode represented as a string value.</param>
    /// <returns>Appropriate EnergyFilterMode enumeration member (Never returns null).</returns>
    /// <exception cref="NotSupportedException">Specified energy filter mode is not supported.</exception>
    public static EnergyFilterMode ToEnergyFilterMode(string energyFilterMode)
    {
      // Accepts exactly the two strings that FromEnergyFilterMode produces, so the pair round
      // trips.
      switch (energyFilterMode)
      {
        case "Imaging":
          return EnergyFilterMode.Imaging;
        case "EELS":
          return EnergyFilterMode.EELS;
        default:
          throw new NotSupportedException("Energy filter mode '" + energyFilterMode + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts an EnergyFilterMode enumeration member to its string representation.
    /// </summary>
    /// <param name="energyFilterMode">Energy filter mode represented as a EnergyFilterMode enum member.</param>
    /// <returns>String representation of appropriate EnergyFilterMode enumeration member (Never returns null).</returns>
    /// <exception cref="NotSupportedException">Specified energy filter mode is not supported.</exception>
    public static string FromEnergyFilterMode(EnergyFilterMode? energyFilterMode)
    {
      // A null filter mode skips the switch and throws below.
      if (energyFilterMode != null)
      {
        switch (energyFilterMode.Value)
        {
          case EnergyFilterMode.Imaging:
            return "Imaging";
          case EnergyFilterMode.EELS:
            return "EELS";
        }
      }

      throw new NotSupportedException(string.Format("Energy filter mode '{0}' is not supported.", energyFilterMode));
    }

    /// <summary>
    /// Converts a CorrectAberrations result enum member to its string representation.
    /// </summary>
    /// <param name="correctAberrationsResult">CorrectAberrations result represented as an UPC enum member.</param>
    /// <returns>String representation of appropriate CorrectAberrations result enum member (Never returns null).</returns>
    /// <exception cref="NotSupportedException">Unknown value of CorrectAberrations result attribute.</exception>
    public static string FromCorrectAberrationsResult(BrimeTor.Upc.Interfaces.Enumerations.CorrectAberrationsResult? correctAberrationsResult)
    {
      // A null result skips the switch and throws below, so callers always get one of three
      // strings.
      if (correctAberrationsResult != null)
      {
        switch (correctAberrationsResult.Value)
        {
          // Failed and Ok are reported as "Bad" and "Good", the same words FromUpcCorrectorQuality
          // uses, so both corrector results share one set of strings.
          case BrimeTor.Upc.Interfaces.Enumerations.CorrectAberrationsResult.Failed:
            return "Bad";
          case BrimeTor.Upc.Interfaces.Enumerations.CorrectAberrationsResult.Improved:
            return "Improved";
          case BrimeTor.Upc.Interfaces.Enumerations.CorrectAberrationsResult.Ok:
            return "Good";
        }
      }

      throw new NotSupportedException(string.Format("Correct aberrations result '{0}' is not supported.", correctAberrationsResult));
    }

    /// <summary>
    /// Converts an OptiStem method to true/false value.
    /// </summary>
    /// <param name="optiStemMethod">OptiStem method represented as a string value.</param>
    /// <returns>Appropriate OptiStem method value (Never return null).</returns>
    /// <exception cref="NotSupportedException">Unknown value of OptiStem method attribute.</exception>
    public static bool FromOptiStemMethod(string optiStemMethod)
    {
      // Returns a bool rather than an enum, so there is no reverse conversion for this setting.
      switch (optiStemMethod)
      {
        // "C1A1" gives true and "C1" gives false; any other text, including lowercase forms,
        // throws.
        case "C1A1":
          return true;
        case "C1":
          return false;
        default:
          throw new NotSupportedException("OptiStem method '" + optiStemMethod + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts an AutoTbsApt state to its string representation.
    /// </summary>
    /// <param name="state">AutoTbsApt state represented in particular enum.</param>
    /// <returns>String representation of appropriate state.</returns>
    /// <exception cref="NotSupportedException">Unknown value of AutoTbs state.</exception>
    public static string FromUpcAptState(UpcAptExperimentState? state)
    {
      // A null state skips the switch and throws below.
      if (state != null)
      {
        switch (state.Value)
        {
          case UpcAptExperimentState.Tem:
            return  "Tem";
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
        }
      }

      throw new NotSupportedException(string.Format("Atom probe tomography state '{0}' is not supported.", state));
    }

    /// <summary>
    /// Converts string value to AutoTbsApt state enum member.
    /// </summary>
    /// <param name="state">AutoTbsApt state represented as a string value.</param>
    /// <returns>Appropriate UpcAptExperimentState enum member</returns>
    /// <exception cref="NotSupportedException">State is not supported.</exception>
    public static UpcAptExperimentState ToUpcAptExperimentState(string state)
    {
      // Accepts exactly the six strings that FromUpcAptState produces, so the pair round trips.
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
          throw new NotSupportedException("Atom probe tomography state '" + state + "' is not supported.");
      }

    }

    /// <summary>
    /// Converts string value to exposure time TimeType enum member (ExposureTimeType).
    /// </summary>
    /// <param name="exposureTimeType">ExposureTimeType represented as a string value.</param>
    /// <returns>Appropriate ExposureTimeType enum member (Never returns null).</returns>
    /// <exception cref="NotSupportedException">Specified ExposureTimeType is not supported.</exception>
    public static Libraries.EdsAcquisition.Primitives.ExposureTimeType ToEdsExposureTimeType(string exposureTimeType)
    {
      // Only the two exact strings are accepted; a null or differently cased value throws.
      switch (exposureTimeType)
      {
        case "LiveTime":
          return Libraries.EdsAcquisition.Primitives.ExposureTimeType.LiveTime;
        case "RealTime":
          return Libraries.EdsAcquisition.Primitives.ExposureTimeType.RealTime;

        default:
          throw new NotSupportedException("Exposure time type '" + exposureTimeType + "' is not supported.");
      }
    }
    
    /// <summary>
    /// Converts CorrectorTuningResultQuality enum member to its string representation.
    /// </summary>
    /// <param name="correctorTuningResult">CorrectorTuningResultQuality represented as an UPC enum member.</param>
    /// <returns>String representation of appropriate CorrectorTuningResultQuality enum member.(Never returns null).</returns>
    /// <exception cref="NotSupportedException">Unknown value of CorrectorTuningResultQuality attribute.</exception>
    public static string FromUpcCorrectorQuality(this CorrectorResultQuality correctorTuningResult)
    {
      // The parameter is not nullable and this is an extension method; the default branch still
      // catches numbers cast into the enum that have no named member.
      switch (correctorTuningResult)
      {
        case CorrectorResultQuality.Bad:
          return "Bad";
        case CorrectorResultQuality.Good:
          return "Good";
        case CorrectorResultQuality.Improved:
          return "Improved";
        default:
          throw new NotSupportedException(string.Format("Corrector tuning result '{0}' is not supported.", correctorTuningResult));
      }
    }

    /// <summary>
    /// Converts string value to UPC ImageCorrectorPhaseSign enum member.
    /// </summary>
    /// <param name="phaseSign">Sign of phase (negative/positive/zero) represented in string.</param>
    /// <returns>Appropriate UPC ImageCorrectorPhaseSign enum member.</returns>
    /// <returns>Never returns null.</returns>
    /// <exception cref="NotSupportedException">Specified phase sign is not supported.</exception>
    public static ImageCorrectorPhaseSign ToUpcImageCorrectorPhaseSign(string phaseSign)
    {
      // Accepts exactly the three strings that FromUpcPhaseSign produces, so the pair round trips.
      switch (phaseSign)
      {
        case "Positive":
          return ImageCorrectorPhaseSign.Positive;
        case "Negative":
          return ImageCorrectorPhaseSign.Negative;
        case "Zero":
          return ImageCorrectorPhaseSign.Zero;

        default:
          throw new NotSupportedException("Phase sign '" + phaseSign + "' is not supported.");
      }
    }

    /// <summary>
    /// Converts OMP PhaseSign enum member to its string representation.
    /// </summary>
    /// <param name="phaseSign">Phase sign (negative/positive/zero) represented as  OMP enum member.</param>
    /// <returns>Return string representation of appropriate OMP PhaseSign enum member. (Never returns null).</returns>
    /// <exception cref="NotSupportedException">Specified phase sign is not supported.</exception>
    public static string FromUpcPhaseSign(ImageCorrectorPhaseSign? phaseSign)
    {
      // A null sign skips the switch and throws below.
      if (phaseSign != null)
      {
        switch (phaseSign.Value)
        {
          case ImageCorrectorPhaseSign.Positive:
            return "Positive";
          case ImageCorrectorPhaseSign.Negative:
            return "Negative";
          case ImageCorrectorPhaseSign.Zero:
            return "Zero";
        }
      }

      throw new NotSupportedException(string.Format("Phase sign '{0}' is not supported.", phaseSign));
    }

    /// <summary>
    /// Converts FixedReadoutArea string value to SharedObjects Fixed readout area member
    /// </summary>
    /// <param name="fixedReadoutArea">Readout area represented as a string value.</param>
    /// <returns>Appropriate RendarioFixedReadoutArea enumeration member</returns>
    public static FixedReadoutArea ToRendarioSharedObjectFixedReadoutArea(this string fixedReadoutArea)
    {
      // Uses the same three strings and the same Center and Eighth choices as
      // ConvertFixedReadoutArea, but returns the SharedObjects enum; keep the two lists in step.
      switch (fixedReadoutArea)
      {
        case "Full":
          return FixedReadoutArea.Full;
        case "Half":
          // "Half" gives Center, matching ConvertFixedReadoutArea.
          return FixedReadoutArea.Center;
        case "Quarter":
          // "Quarter" gives Eighth, matching ConvertFixedReadoutArea.
          return FixedReadoutArea.Eighth;
        default:
          throw new NotSupportedException("Fixed readout area '" + fixedReadoutArea + "' is not supported.");
      }
    }
  }
}
