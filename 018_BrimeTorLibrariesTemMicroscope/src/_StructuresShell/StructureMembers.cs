namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary>
    /// Field ids of <see cref="CameraAcquisitionSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum CameraAcquisitionSettingsMembers
    {
        CameraDetector = 1,
        Size = 2,
        ExposureTime = 3,
        FixedReadoutArea = 4,
        FrameCombining = 5,
        ElectronCounting = 6
    }

    /// <summary>
    /// Field ids of <see cref="EdsAcquisitionSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum EdsAcquisitionSettingsMembers
    {
        EdsDetector = 1,
        Dispersion = 2,
        ShapingTime = 3,
        ExposureTime = 4,
        ExposureTimeType = 5,
        DetectorSegments = 6
    }

    /// <summary>
    /// Field ids of <see cref="EelsAcquisitionSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum EelsAcquisitionSettingsMembers
    {
        EelsExposureSettings = 1
    }

    /// <summary>
    /// Field ids of <see cref="EelsExposureSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum EelsExposureSettingsMembers
    {
        ExposureTime = 1,
        FramesToAverage = 2,
        DriftTubeEnergyOffset = 3
    }

    /// <summary>
    /// Field ids of <see cref="StemAcquisitionSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum StemAcquisitionSettingsMembers
    {
        DwellTime = 1,
        DetectorTypes = 2,
        DetectorSegments = 3,
        Region = 4,
        Size = 5,
        AutoBeamBlank = 6
    }

    /// <summary>
    /// Field ids of <see cref="MoveToPixelSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum MoveToPixelSettingsMembers
    {
        ImageSize = 1,
        FixedReadoutArea = 2,
        Method = 3,
        UseSafeStageMoves = 4
    }

    /// <summary>
    /// Field ids of <see cref="RunAutoComaCorrectionSettings"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum RunAutoComaCorrectionSettingsMembers
    {
        CameraDetector = 1,
        Size = 2,
        ExposureTime = 3,
        MaximumIterations = 4,
        MaximumRemainingComaError = 5,
        MaximumRemainingDefocusError = 6,
        MaximumRemainingAstigmatism = 7,
        MaximumAnisotropy = 8,
        MaximumAstigmatismFitError = 9,
        MaximumDefocusFitError = 10,
        TileSize = 11,
        IsThonRingMaskImageCrossedOutWhenFittingFails = 12,
        AdjustFocus = 13,
        CorrectAstigmatism = 14
    }

    /// <summary>
    /// Field ids of <see cref="RunAutoComaCorrectionResults"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum RunAutoComaCorrectionResultsMembers
    {
        Astigmatism = 1,
        AstigmatismOrientation = 2,
        ThreefoldAstigmatism = 3,
        ThreefoldAstigmatismOrientation = 4,
        Coma = 5,
        ComaOrientation = 6,
        Defocus = 7,
        TableauFitError = 8,
        IsReliable = 9
    }

    /// <summary>
    /// Field ids of <see cref="RunObjectiveAutoStigmatorResults"/>, numbered from 1 in the order the structure declares its
    /// items. The ids go on the wire, so keep them fixed.
    /// </summary>
    public enum RunObjectiveAutoStigmatorResultsMembers
    {
        Astigmatism = 1,
        AstigmatismOrientation = 2,
        AstigmatismFitError = 3,
        IsReliable = 4
    }
}
