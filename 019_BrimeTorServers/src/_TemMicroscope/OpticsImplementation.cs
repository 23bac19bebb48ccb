/*
 * Reads and changes TEM column optics for the server. Properties read state from the microscope
 * object model through the Column, Optics and Scan shortcuts, which fetch again from ServerContext
 * on every access. Many changes go through controllers obtained with ServerContext.GetDependency
 * instead. Many accessors first call a Check helper, which throws ApplicationServerException when
 * the operating mode is wrong, the system lacks STEM or three condenser lenses, or the
 * illumination mode differs from the required one. Several setters turn lower-level exceptions
 * into ApplicationServerException, and blanking and spot size read the value back to confirm the
 * change.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Optics;
using BrimeTor.Servers.Implementation.Validation;
using Rendario.Applications.AutoFunctions.BusinessLogic;
using Rendario.Applications.AutoFunctions.BusinessLogic.PrepareTasks;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace BrimeTor.Servers._TemMicroscope
{
    /// <summary>
    /// ServerContext, used throughout, is not declared here and comes from ImplementationBase.
    /// </summary>
    internal class OpticsImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, IOpticsImplementation
    {
        public string OpticalMode
        {
            get
            {
                return BrimeTor.Servers.Implementation.Converters.EnumConverter.FromColumnOperatingMode(Column.Mode.ColumnOperatingMode);
            }
            set
            {
                // Mode changes go through IColumnModeController instead of being written to
                // Column.Mode, unlike ProjectorMode, which writes Optics.Projection directly.
                ServerContext.GetDependency<IColumnModeController>().SetOpticalMode(BrimeTor.Servers.Implementation.Converters.EnumConverter.ToColumnOperatingMode(value));
            }
        }

        public string ProjectorMode
        {
            get
            {
                return BrimeTor.Servers.Implementation.Converters.EnumConverter.FromProjectionMode(Optics.Projection.Mode);
            }
            set
            {
                Optics.Projection.Mode = BrimeTor.Servers.Implementation.Converters.EnumConverter.ToProjectionMode(value);
            }
        }

        public bool IsXlModeOn
        {
            get
            {
                // Read from Optics.Projection but written through the column mode controller, so
                // reads and writes use different paths.
                return Optics.Projection.XLModeOn;
            }

            set
            {
                ServerContext.GetDependency<IColumnModeController>().SetXlMode(value);
            }
        }

        public double ScanFieldOfView
        {
            get
            {
                // Both accessors require STEM operating mode and throw before touching the column
                // in any other mode.
                CheckOpticalMode("ScanFieldOfView", ColumnOperatingMode.Stem);
                return PhysicalConverter.ToDouble(Column.FullScanFieldOfView);
            }
            set
            {
                CheckOpticalMode("ScanFieldOfView", ColumnOperatingMode.Stem);
                try
                {
                    Column.FullScanFieldOfView = PhysicalConverter.ToSizeF(value);
                }

                catch (Exception e)
                {
                    // Any exception from conversion or assignment is wrapped with the requested
                    // value in the message, and the original is kept as the inner exception.
                    throw new ApplicationServerException($"Failed to set {value} as scan field of view. Value could be out of range.", e);
                }
            }
        }

        public bool IsEftemOn
        {
            get
            {
                return Column.Mode.Eftem;
            }

            set
            {
                ServerContext.GetDependency<IColumnModeController>().SetEftem(value);
            }
        }

        public double ScanRotation
        {
            get
            {
                // Same STEM-only rule as ScanFieldOfView, but the value is passed as a raw double
                // with no conversion or exception wrapping.
                CheckOpticalMode("ScanRotation", ColumnOperatingMode.Stem);
                return Column.ScanRotation;
            }

            set
            {
                CheckOpticalMode("ScanRotation", ColumnOperatingMode.Stem);
                Column.ScanRotation = value;
            }
        }

        /// <summary>
        /// True only for HighVoltageState.On. Every other state reads as false.
        /// </summary>
        public bool IsAcceleratorOn => Column.Source.HVState == HighVoltageState.On;

        public bool IsBeamBlanked => Optics.IsBeamBlanked();

        /// <summary>
        /// Blanking is confirmed by reading the state back. If the beam still reports unblanked,
        /// the call throws instead of returning silently.
        /// </summary>
        public void Blank()
        {
            Optics.BlankBeam();
            if (!Optics.IsBeamBlanked())
            {
                throw new ApplicationServerException("Failed to blank beam.");
            }
        }

        /// <summary>
        /// Mirror of Blank: after the request, a beam that still reports blanked makes the call
        /// throw.
        /// </summary>
        public void Unblank()
        {
            Optics.UnblankBeam();
            if (Optics.IsBeamBlanked())
            {
                throw new ApplicationServerException("Failed to unblank beam.");
            }
        }

        /// <summary>
        /// Combines illumination mode and probe sub-mode into one string. CheckIlluminationMode
        /// compares against this text, so it must produce the exact strings passed there, such as
        /// "Parallel" and "ProbeLargeAngle".
        /// </summary>
        private string GetIlluminationMode()
        {
            return BrimeTor.Servers.Implementation.Converters.EnumConverter.FromIlluminationMode((Column.Mode.IlluminationMode, Column.Mode.IlluminationProbeSubMode));
        }

        public string IlluminationMode
        {
            get
            {
                CheckThreeCondenserLenses("IlluminationMode");
                return GetIlluminationMode();
            }
            set
            {
                CheckThreeCondenserLenses("IlluminationMode");
                (Rendario.SharedObjects.IlluminationMode Mode, IlluminationProbeSubMode? SubMode) ompValue = BrimeTor.Servers.Implementation.Converters.EnumConverter.ToIlluminationMode(value);
                // The two probe modes listed are applied only by setting CondenserSubMode on the
                // optics. Every other mode first switches the condenser to Parallel and then hands
                // the mode and optional sub-mode to the column mode controller.
                switch (ompValue.Mode)
                {
                    case Rendario.SharedObjects.IlluminationMode.ProbeAreaLineScan:
                        {
                            Optics.Illumination.CondenserSubMode = CondenserSubMode.AreaLineScan;
                            break;
                        }

                    case Rendario.SharedObjects.IlluminationMode.ProbeCrossover:
                        {
                            Optics.Illumination.CondenserSubMode = CondenserSubMode.Crossover;
                            break;
                        }

                    default:
                        {
                            Optics.Illumination.CondenserMode = CondenserMode.Parallel;
                            ServerContext.GetDependency<IColumnModeController>().SetIlluminationMode(ompValue.Mode, ompValue.SubMode);
                            break;
                        }
                }
            }
        }

        public double ConvergenceAngle
        {
            get
            {
                CheckThreeCondenserLenses("ConvergenceAngle");
                // Checks run in this order, so on a system without three condenser lenses the lens
                // error is reported even when the illumination mode is also wrong.
                CheckIlluminationMode("ConvergenceAngle", "ProbeLargeAngle");
                return Optics.Illumination.BeamConvergence;
            }

            set
            {
                CheckThreeCondenserLenses("ConvergenceAngle");
                CheckIlluminationMode("ConvergenceAngle", "ProbeLargeAngle");
                Optics.Illumination.BeamConvergence = value;
            }
        }

        public string ProbeMode
        {
            get
            {
                return BrimeTor.Servers.Implementation.Converters.EnumConverter.FromOmpProbeMode(Optics.Illumination.ProbeMode);
            }

            set
            {
                ServerContext.GetDependency<IColumnModeController>().SetProbeMode(BrimeTor.Servers.Implementation.Converters.EnumConverter.ToOmpProbeMode(value));
            }
        }

        public string ObjectiveLensMode
        {
            get
            {
                return BrimeTor.Servers.Implementation.Converters.EnumConverter.FromObjectiveLensMode(Column.Mode.ObjectiveLensMode);
            }
            set
            {
                ServerContext.GetDependency<IColumnModeController>().SetObjectiveLensMode(BrimeTor.Servers.Implementation.Converters.EnumConverter.ToObjectiveLensMode(value));
            }
        }

        public double BeamDiameter
        {
            get
            {
                CheckThreeCondenserLenses("BeamDiameter");
                CheckIlluminationMode("BeamDiameter", "Parallel");

                var mode = Optics.Illumination.CondenserMode;
                // Parallel condenser mode reports the illuminated-area diameter. A condenser mode
                // not listed throws with the mode in the message.
                switch (mode)
                {
                    case CondenserMode.Parallel:
                        return Optics.Illumination.IlluminatedAreaDiameter;
                    case CondenserMode.Probe:
                        return Optics.Illumination.Intensity;
                    default:
                        throw new ApplicationServerException($"Unable to get beam diameter for current condenser mode {mode}.");
                }
            }

            set
            {
                CheckThreeCondenserLenses("BeamDiameter");
                CheckIlluminationMode("BeamDiameter", "Parallel");

                // Setting runs a SetBeamDiameterTask carrying the value instead of writing an
                // optics property.
                var task = new SetBeamDiameterTask { BeamDiameter = value };
                task.Execute();
            }
        }

        public Point PausedScanBeamPosition
        {
            get
            {
                // Requires STEM hardware in the configuration, not STEM operating mode as the scan
                // properties do. AcquisitionException from the scan is wrapped.
                CheckStemAvailable("PausedScanBeamPosition");
                try
                {
                    return BrimeTor.Servers.Implementation.Converters.PhysicalConverter.ToPoint(Scan.GetBeamIdlePosition());
                }
                catch (AcquisitionException e)
                {
                    throw new ApplicationServerException("Unable to get paused scan beam position.", e);
                }
            }

            set
            {
                CheckStemAvailable("PausedScanBeamPosition");
                try
                {
                    // The converter also receives a callback that reads the current idle position.
                    // ArgumentException is reported as out of range, and AcquisitionException is
                    // reported as a failed set.
                    var sizef = PhysicalConverter.ToSizeF(value, () => Scan.GetBeamIdlePosition());
                    Scan.SetBeamIdlePosition(sizef.Width, sizef.Height);
                }
                catch (ArgumentException e)
                {
                    throw new ApplicationServerException("Value does not fall within the expected range.", e);
                }
                catch (AcquisitionException e)
                {
                    throw new ApplicationServerException("Unable to set paused scan beam position.", e);
                }
            }
        }

        public double Intensity
        {
            get
            {
                // Requires TEM operating mode, the opposite of the STEM-only scan properties.
                CheckOpticalMode("Intensity", ColumnOperatingMode.Tem);
                return Optics.Illumination.Intensity;
            }

            set
            {
                CheckOpticalMode("Intensity", ColumnOperatingMode.Tem);
                Optics.Illumination.Intensity = value;
            }
        }

        public int SpotSizeIndex
        {
            get
            {
                return (int)Optics.Illumination.SpotSizeIndex;
            }
            set
            {
                // The allowed range is read from the optics on every set instead of being cached.
                RangeData<int> spotSizeRange = Optics.Illumination.GetSpotSizeRange();

                if (!spotSizeRange.ContainsValue(value))
                {
                    throw new ApplicationServerException("Spot size index value is out of range. " + $"Minimum value is {spotSizeRange.Minimum}, maximum value is {spotSizeRange.Maximum}");
                }

                // The cast to uint comes after the range check. On its own, a negative int would
                // wrap, so -1 would become 4294967295.
                uint valueUi = (uint)value;
                // The original index is captured before writing, so the callback given to
                // ValueChangeChecker can write it back. The checker receives the requested value
                // and the value read after the write.
                uint originalValue = Optics.Illumination.SpotSizeIndex;
                Optics.Illumination.SpotSizeIndex = valueUi;
                ValueChangeChecker.CheckValueHasChanged(valueUi, Optics.Illumination.SpotSizeIndex, "Spot size index", () => { Optics.Illumination.SpotSizeIndex = originalValue; });
            }
        }

        public void SetProjector(string label)
        {
            // The label goes unchanged to the projector controller, with no check here.
            ServerContext.GetDependency<IProjectorController>().SetProjector(label);
        }

        public double Focus
        {
            get
            {
                // Focus and Defocus are both read and written through IFocusController, which is
                // fetched again on each access.
                return ServerContext.GetDependency<IFocusController>().Focus;
            }
            set
            {
                ServerContext.GetDependency<IFocusController>().Focus = value;
            }
        }

        public double Defocus
        {
            get
            {
                return ServerContext.GetDependency<IFocusController>().Defocus;
            }
            set
            {
                ServerContext.GetDependency<IFocusController>().Defocus = value;
            }
        }

        public void ResetDefocus()
        {
            ServerContext.GetDependency<IFocusController>().ResetDefocus();
        }

        private void CheckOpticalMode(string featureName, ColumnOperatingMode mode)
        {
            // Compares against the current operating mode on each call. For example, the message
            // reads "ScanRotation is only available in Stem mode."
            if (Column.Mode.ColumnOperatingMode != mode)
            {
                throw new ApplicationServerException($"{featureName} is only available in {mode} mode.");
            }
        }

        private void CheckStemAvailable(string featureName)
        {
            // Depends on the configured hardware, not the current operating mode.
            if (!ServerContext.MicroscopeOmp.Configuration.StemAvailable)
            {
                throw new ApplicationServerException(featureName + " is only available on systems with STEM.");
            }
        }

        private void CheckThreeCondenserLenses(string featureName)
        {
            // Any condenser lens system other than Three throws, naming the feature in the
            // message.
            if (ServerContext.MicroscopeOmp.Configuration.CondenserLensSystem != CondenserLensSystem.Three)
            {
                throw new ApplicationServerException(featureName + " is only available on systems with three condenser lenses.");
            }
        }

        private void CheckIlluminationMode(string featureName, string illuminationMode)
        {
            // The string comparison is exact and case-sensitive, so the required name must match
            // GetIlluminationMode's output character for character.
            if (GetIlluminationMode() != illuminationMode)
            {
                throw new ApplicationServerException(featureName + " is only available in " + illuminationMode + " illumination mode.");
            }
        }

        /// <summary>
        /// Resolved from ServerContext on every use, so no reference to the object model is held
        /// between calls.
        /// </summary>
        private IColumn Column => ServerContext.MicroscopeOmp.Column;

        private IOptics Optics => ServerContext.MicroscopeOmp.Column.Optics;

        private IScan Scan => ServerContext.MicroscopeOmp.Scan;
    }
}
