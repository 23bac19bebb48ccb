using System;

namespace BrimeTor.Upc.Interfaces
{
    /// <summary>
    /// Represents the microscope interface, the main interface for the assembly.
    /// </summary>
    public interface IUpcMicroscope : IDisposable
    {
        /// <summary>
        /// Provides access to all electron beam deflectors.
        /// </summary>
        IDeflectors Deflectors { get; }

        /// <summary>
        /// Provides low-level (raw) access to all electron beam deflectors, including those whose range is not exposed to the users Imaging/AcquisitionDeflector API.
        /// </summary>
        IDeflectorsRaw DeflectorsRaw { get; }

        /// <summary>
        /// Provides access to control focus.
        /// </summary>
        IFocus Focus { get; }

        /// <summary>
        /// Provides access to conversion of pixel position to stage shift, imaging/beam shift, imaging tilt.
        /// </summary>
        IPixelTransformations PixelTransformations { get; }

        /// <summary>
        /// Each member below is a separate facet of one microscope; disposing the microscope is
        /// expected to end use of all of them.
        /// </summary>
        IApertures Apertures { get; }

        /// <summary>
        /// Has its own Available flag, separate from the corrector tunings.
        /// </summary>
        ICorrectAberrations CorrectAberrations { get; }

        /// <summary>
        /// Lens access in both calibrated and raw units.
        /// </summary>
        ILenses Lenses { get; }
        IStigmatorsRaw StigmatorsRaw { get; }
        IAptExperimentState AptExperimentState { get; }
        /// <summary>
        /// Image and probe corrector tuning are separate facets with separate availability flags.
        /// </summary>
        IImageCorrectorTuning ImageCorrectorTuning { get; }
        IProbeCorrectorTuning ProbeCorrectorTuning { get; }
    }
}
