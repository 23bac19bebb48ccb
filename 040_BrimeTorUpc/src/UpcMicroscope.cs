/*
 * Bundles one in-memory instance of each subsystem. Each instance is created with the microscope
 * and exposed through a get-only property, so callers keep seeing the same objects and their
 * stored settings. The subsystems share no state, so writing Deflectors does not change
 * DeflectorsRaw. Dispose does nothing.
 */
using System;
using BrimeTor.Upc.Interfaces;

namespace BrimeTor.Upc
{
    internal class UpcMicroscope : IUpcMicroscope, IDisposable
    {
        public void Dispose() { }
        public IFocus Focus { get; } = new Focus();
        public IDeflectors Deflectors { get; } = new Deflectors();
        public IDeflectorsRaw DeflectorsRaw { get; } = new DeflectorsRaw();
        public ILenses Lenses { get; } = new Lenses();
        public IStigmatorsRaw StigmatorsRaw { get; } = new StigmatorsRaw();
        public IPixelTransformations PixelTransformations { get; } = new PixelTransformations();
        public IApertures Apertures { get; } = new Apertures();
        public ICorrectAberrations CorrectAberrations { get; } = new CorrectAberrations();
        public IAptExperimentState AptExperimentState { get; } = new AptExperimentState();
        public IImageCorrectorTuning ImageCorrectorTuning { get; } = new ImageCorrectorTuning();
        public IProbeCorrectorTuning ProbeCorrectorTuning { get; } = new ProbeCorrectorTuning();
    }
}
