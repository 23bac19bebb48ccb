/*
 * Turns each scanned frame into a STEM detector image. For every pixel in the frame's area, the
 * context looks up the specimen position, clamps the thickness there to 1 and maps it to a level.
 * That level falls with thickness on the detector named BF and rises on any other, then gets a
 * little noise and is scaled to the bit depth. The finished image is published on Output with
 * pixel-size metadata. OfflineStemDetector.CreateContext makes the contexts, and the scan task
 * calls Scan once per frame.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal partial class OfflineStemDetector
    {
        public IStemDetectorContext CreateContext()
        {
            CheckIfDisposed();
            return new OfflineStemDetectorContext(this);
        }
    }

    /// <summary>
    /// STEM detector set up for a scan: each frame scanned becomes an image on Output. Particles
    /// scatter into the dark field detectors (bright in HAADF, DF2, DF4) and out of the bright field
    /// one (dark in BF).
    /// </summary>
    internal class OfflineStemDetectorContext : OmpBaseOffline, IStemDetectorContext, IOfflineScanningDetectorContext
    {
        /// <summary>
        /// Width of the scan field in m, for the pixel size in the metadata.
        /// </summary>
        private const double FieldWidth = 1e-6;
        private readonly OfflineStemDetector _detector;
        private readonly PipelineSource _output = new PipelineSource();
        /// <summary>
        /// The fixed seed 17 means a new context produces the same noise sequence for the same
        /// sequence of scans.
        /// </summary>
        private readonly Random _noise = new Random(17);

        public OfflineStemDetectorContext(OfflineStemDetector detector)
        {
            _detector = detector;
        }

        public StemDetectorBitDepth BitDepth { get; set; } = StemDetectorBitDepth.StemDetectorBitDepth_16bit;

        public IPipelineSource Output => _output;

        public void Scan(OfflineScanFrame frame)
        {
            CheckIfDisposed();
            // Insertion is checked on every frame, so retracting the detector during a task makes
            // the next frame throw.
            if (_detector.InsertionState != DetectorInsertionState.Inserted)
                throw new OmpException($"Scanning detector '{_detector.Name}' is not inserted.");
            int bits = (int)BitDepth;
            // The enum value is used as the bit count; a value of 16 gives a maximum of 65535, and
            // 8 gives 255.
            double maximum = Math.Pow(2, bits) - 1;
            bool brightField = _detector.Name == "BF";
            // Only pixels inside frame.Area are written below; the rest of the image is left as
            // RawImage creates it.
            using (var image = new RawImage(frame.Size.Width, frame.Size.Height, RawImage.Encoding.Unsigned, bits, RawImage.Access.ReadWrite))
            {
                using (var pixels = image.GetWriteAccess<byte>())
                {
                    for (int y = frame.Area.Top; y < frame.Area.Bottom; y++)
                    {
                        IntPtr row = pixels.Ptr(y);
                        for (int x = frame.Area.Left; x < frame.Area.Right; x++)
                        {
                            var position = frame.SpecimenPosition(x, y);
                            double signal = Math.Min(1, OfflineSpecimen.Thickness(position.X, position.Y));
                            // A thickness of 1 gives 0.2 on BF and 0.8 elsewhere, while bare
                            // support gives 0.9 and 0.1; the noise adds at most ±0.005. At 16
                            // bits, a level of 0.8 becomes round(0.8 × 65535) = 52428.
                            double level = (brightField ? 0.9 - 0.7 * signal : 0.1 + 0.7 * signal) + 0.01 * (_noise.NextDouble() - 0.5);
                            // Clamping keeps the value within 0..maximum before it is narrowed to
                            // a byte or ushort.
                            double value = Math.Max(0, Math.Min(maximum, Math.Round(level * maximum)));
                            // Any depth other than 8 is written as two bytes per pixel, at byte
                            // offset 2x in the row.
                            if (bits == 8)
                                Marshal.WriteByte(row, x, (byte)value);
                            else
                                Marshal.WriteInt16(row, 2 * x, (short)(ushort)value);
                        }
                    }
                }
                var metadata = new MetadataClass();
                metadata.Detectors.Add(new ImagingDetector { DetectorName = _detector.Name, DarkGainCorrectionType = ImagingDetector_DarkGainCorrectionType.ImagingDetector_DarkGainCorrectionType_Dark });
                metadata.BinaryResult.Detector = new MetadataValue<string>(_detector.Name);
                // The field is 1e-6 m wide, so a 1024-pixel frame gets pixels of 1e-6 / 1024 ≈
                // 0.98 nm on each side.
                metadata.BinaryResult.PixelSize = new MetadataValue<SizeDouble>(new SizeDouble
                {
                    width = FieldWidth / frame.Size.Width,
                    height = FieldWidth / frame.Size.Height
                });
                metadata.BinaryResult.PixelUnitX = new MetadataValue<string>("m");
                metadata.BinaryResult.PixelUnitY = new MetadataValue<string>("m");
                // Publishing happens inside the using block with the frame's index and scan area,
                // so the image is disposed as soon as Publish returns.
                _output.Publish(new PipelineData(frame.Index, metadata) { Image = image, ScanArea = frame.Area });
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
