internal partial class Module1 {
    /// <summary>
    /// Converts a managed STEM detector value to the native enum by a fixed one-to-one pairing of
    /// seven members. For example, HighAngleDarkField becomes HAADF, and EELS_REF keeps its name.
    /// Any other value reaches the default branch, including an integer cast to the enum that
    /// matches no member. A new managed member therefore needs its own case here, or it fails at
    /// run time.
    /// </summary>
    internal static Rendario.EmdFileStorage.StemDetectorType ToNativeStemDetector(Rendario.EmdFileStorageNet.StemDetectorNet detector) {
        Rendario.EmdFileStorage.StemDetectorType nativeDetector;
        switch (detector) {
        case Rendario.EmdFileStorageNet.StemDetectorNet.HighAngleDarkField:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.HAADF;
            break;
        case Rendario.EmdFileStorageNet.StemDetectorNet.DarkField4:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.DF4;
            break;
        case Rendario.EmdFileStorageNet.StemDetectorNet.DarkField2:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.DF2;
            break;
        case Rendario.EmdFileStorageNet.StemDetectorNet.BrightField:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.BF;
            break;
        case Rendario.EmdFileStorageNet.StemDetectorNet.BrightFieldSegmented:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.BFS;
            break;
        case Rendario.EmdFileStorageNet.StemDetectorNet.DarkFieldSegmented:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.DFS;
            break;
        case Rendario.EmdFileStorageNet.StemDetectorNet.EELS_REF:
            nativeDetector = Rendario.EmdFileStorage.StemDetectorType.EELS_REF;
            break;
        // The message formats the boxed enum, so a named member prints by its name and an unnamed
        // value such as 99 prints as 99. The exception reports the detector parameter as the
        // faulty argument.
        default:
            throw new System.ArgumentException(string.Format("Unknown detector type {0}", (object)detector), "detector");
        }
        return nativeDetector;
    }
    /// <summary>
    /// Maps the two managed signal polarities to native Positive and Negative. There is no fallback
    /// polarity, so any other value throws ArgumentException instead of silently picking a sign.
    /// </summary>
    internal static Rendario.EmdFileStorage.SegmentPolarity ToNativeSegmentPolarity(Rendario.EmdFileStorageNet.SegmentPolarityNet segmentPolarity) {
        Rendario.EmdFileStorage.SegmentPolarity nativePolarity;
        switch (segmentPolarity) {
        case Rendario.EmdFileStorageNet.SegmentPolarityNet.SignalPolarityPositive:
            nativePolarity = Rendario.EmdFileStorage.SegmentPolarity.Positive;
            break;
        case Rendario.EmdFileStorageNet.SegmentPolarityNet.SignalPolarityNegative:
            nativePolarity = Rendario.EmdFileStorage.SegmentPolarity.Negative;
            break;
        default:
            throw new System.ArgumentException(string.Format("Unknown segment polarity type {0}", (object)segmentPolarity), "segmentPolarity");
        }
        return nativePolarity;
    }
    /// <summary>
    /// This is the read direction of the pixel format pairing: it turns a native format into the
    /// managed one. It renames Float to Float32, and UInt16 or UInt32 to Uint16 or Uint32. Unlike
    /// the detector and polarity helpers, an unmatched value raises FormatException, so callers
    /// reading native data must catch that type.
    /// </summary>
    internal static Rendario.EmdFileStorageNet.ImagePixelFormatNet ToManagedPixelFormat(Rendario.EmdFileStorage.ImagePixelFormat nativePixelFormat) {
        Rendario.EmdFileStorageNet.ImagePixelFormatNet managedPixelFormat;
        switch (nativePixelFormat) {
        case Rendario.EmdFileStorage.ImagePixelFormat.UInt16:
            managedPixelFormat = Rendario.EmdFileStorageNet.ImagePixelFormatNet.Uint16;
            break;
        case Rendario.EmdFileStorage.ImagePixelFormat.Int16:
            managedPixelFormat = Rendario.EmdFileStorageNet.ImagePixelFormatNet.Int16;
            break;
        case Rendario.EmdFileStorage.ImagePixelFormat.Int32:
            managedPixelFormat = Rendario.EmdFileStorageNet.ImagePixelFormatNet.Int32;
            break;
        case Rendario.EmdFileStorage.ImagePixelFormat.Float:
            managedPixelFormat = Rendario.EmdFileStorageNet.ImagePixelFormatNet.Float32;
            break;
        case Rendario.EmdFileStorage.ImagePixelFormat.UInt32:
            managedPixelFormat = Rendario.EmdFileStorageNet.ImagePixelFormatNet.Uint32;
            break;
        default:
            // Casting to int makes the message show the raw number, even when the native value is
            // not a named member.
            throw new System.FormatException(string.Format("Unknown input enum value {0}", (object)(int)nativePixelFormat));
        }
        return managedPixelFormat;
    }
    /// <summary>
    /// Write direction counterpart of ToManagedPixelFormat; both must list the same five formats so
    /// a value round-trips unchanged.
    /// </summary>
    internal static Rendario.EmdFileStorage.ImagePixelFormat ToNativePixelFormat(Rendario.EmdFileStorageNet.ImagePixelFormatNet managedPixelFormat) {
        Rendario.EmdFileStorage.ImagePixelFormat nativePixelFormat;
        switch (managedPixelFormat) {
        case Rendario.EmdFileStorageNet.ImagePixelFormatNet.Uint16:
            nativePixelFormat = Rendario.EmdFileStorage.ImagePixelFormat.UInt16;
            break;
        case Rendario.EmdFileStorageNet.ImagePixelFormatNet.Float32:
            nativePixelFormat = Rendario.EmdFileStorage.ImagePixelFormat.Float;
            break;
        case Rendario.EmdFileStorageNet.ImagePixelFormatNet.Int16:
            nativePixelFormat = Rendario.EmdFileStorage.ImagePixelFormat.Int16;
            break;
        case Rendario.EmdFileStorageNet.ImagePixelFormatNet.Int32:
            nativePixelFormat = Rendario.EmdFileStorage.ImagePixelFormat.Int32;
            break;
        case Rendario.EmdFileStorageNet.ImagePixelFormatNet.Uint32:
            nativePixelFormat = Rendario.EmdFileStorage.ImagePixelFormat.UInt32;
            break;
        default:
            // Here the enum itself is formatted, so a named member prints by its name.
            // ToManagedPixelFormat, by contrast, always prints the number.
            throw new System.FormatException(string.Format("Unknown input enum value {0}", (object)managedPixelFormat));
        }
        return nativePixelFormat;
    }
    /// <summary>
    /// Maps the managed EDS detector choice to the native one. Net selects the Summed signal, and
    /// Ft1 through Ft6 select Segment1 through Segment6 in the same order, so the segment numbers
    /// must stay aligned if either enum gains members. Each case returns at once, so no local
    /// result variable is kept.
    /// </summary>
    internal static Rendario.EmdFileStorage.EdsDetector ToNativeEdsDetector(Rendario.EmdFileStorageNet.EdsDetectorNet managedEdsDetector) {
        switch (managedEdsDetector) {
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Net:
            return Rendario.EmdFileStorage.EdsDetector.Summed;
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Ft1:
            return Rendario.EmdFileStorage.EdsDetector.Segment1;
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Ft2:
            return Rendario.EmdFileStorage.EdsDetector.Segment2;
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Ft3:
            return Rendario.EmdFileStorage.EdsDetector.Segment3;
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Ft4:
            return Rendario.EmdFileStorage.EdsDetector.Segment4;
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Ft5:
            return Rendario.EmdFileStorage.EdsDetector.Segment5;
        case Rendario.EmdFileStorageNet.EdsDetectorNet.Ft6:
            return Rendario.EmdFileStorage.EdsDetector.Segment6;
        default:
            // Like the pixel format helpers, this throws FormatException rather than
            // ArgumentException, and it prints the value as an integer.
            throw new System.FormatException(string.Format("Unkown input enum value {0}", (object)(int)managedEdsDetector));
        }
    }
    /// <summary>
    /// Passes the four managed quantification modes to the native modes of the same name:
    /// Integration, NetIntensity, WeightFraction and AtomicFraction. Any other value throws
    /// ArgumentException, matching the detector and polarity helpers rather than the pixel format
    /// ones, so callers that catch errors must handle both exception types across these helpers.
    /// </summary>
    internal static Rendario.EmdFileStorage.ImageQuantificationMode ToNativeQuantificationMode(Rendario.EmdFileStorageNet.ImageQuantificationModeNet mode) {
        Rendario.EmdFileStorage.ImageQuantificationMode nativeMode;
        switch (mode) {
        case Rendario.EmdFileStorageNet.ImageQuantificationModeNet.Integration:
            nativeMode = Rendario.EmdFileStorage.ImageQuantificationMode.Integration;
            break;
        case Rendario.EmdFileStorageNet.ImageQuantificationModeNet.NetIntensity:
            nativeMode = Rendario.EmdFileStorage.ImageQuantificationMode.NetIntensity;
            break;
        case Rendario.EmdFileStorageNet.ImageQuantificationModeNet.WeightFraction:
            nativeMode = Rendario.EmdFileStorage.ImageQuantificationMode.WeightFraction;
            break;
        case Rendario.EmdFileStorageNet.ImageQuantificationModeNet.AtomicFraction:
            nativeMode = Rendario.EmdFileStorage.ImageQuantificationMode.AtomicFraction;
            break;
        default:
            throw new System.ArgumentException(string.Format("Unknown image quantification mode {0}", (object)mode), "ImageQuantificationMode");
        }
        return nativeMode;
    }
}
