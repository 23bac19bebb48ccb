namespace BrimeTor.Libraries.Spectroscopy.Primitives
{
    /// <summary>
    /// EDS event stream: the sum of the detector's segments, one segment, or a stream of the file.
    /// Callers of two generations spell the summed stream and the segments differently (Net, Raw;
    /// Ft1 to Ft6); those spellings are aliases.
    /// </summary>
    public enum EdsStreamType
    {
        Summed = 0,
        Net = Summed,
        Raw = Summed,
        Hardware = 1,
        Segment1 = 2,
        Segment2 = 3,
        Segment3 = 4,
        Segment4 = 5,
        Segment5 = 6,
        Segment6 = 7,
        Ft1 = Segment1,
        Ft2 = Segment2,
        Ft3 = Segment3,
        Ft4 = Segment4,
        Ft5 = Segment5,
        Ft6 = Segment6,
        SpectrumStreamI = Summed,
        SpectrumStreamID = Hardware,
        CetaStreamType = Segment1,
        StemStreamType = Segment2
    }

    /// <summary>
    /// How an EDS spectrum accessor gets its spectrum: a snapshot of the rendered event stream (the
    /// EDS spectrum of a spot acquisition) or the quantification filter's spectrum summed over a scan
    /// (cumulative).
    /// </summary>
    public enum EdsSpectrumAccessorType
    {
        SnapshotFilter = 0,
        EdsSpectrum = SnapshotFilter,
        EdxSpectrumQuantificationFilter = 1,
        Cumulative = EdxSpectrumQuantificationFilter
    }

    /// <summary>
    /// Selects whether ExposureTime counts as real time or live time.
    /// </summary>
    public enum ExposureTimeType
    {
        RealTime,
        LiveTime
    }
}
