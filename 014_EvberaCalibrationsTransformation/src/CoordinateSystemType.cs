/*
 * Names the coordinate systems a vector can be transformed between: mostly paired physical and
 * logical variants, plus pixel, reference and stage systems.
 */
namespace Evbera.Calibrations.Transformations
{
    public enum CoordinateSystemType
    {
        AlignBeamShiftPhysical,
        AlignBeamShiftLogical,
        BeamShiftPhysical,
        BeamShiftLogical,
        BeamTiltPhysical,
        BeamTiltLogical,
        DiffractionShiftPhysical,
        DiffractionShiftLogical,
        ImageShiftPhysical,
        ImageShiftLogical,
        PhysicalPixel,
        Pixel,
        Reference,
        StageShift,
        StageTilt
    }
}
