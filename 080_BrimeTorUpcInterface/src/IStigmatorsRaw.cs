using BrimeTor.TemCommon.Primitives;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Provides low-level (raw) access to all electron beam stigmators, including those whose range is not exposed to the users Imaging/AcquisitionStigmator API.
    /// </summary>
    public interface IStigmatorsRaw
    {
        /// <summary>
        /// This Boolean value specifies whether the X stigmator is present or not.
        /// </summary>
        bool XStigmatorAvailable { get; }
        /// <summary>
        /// X and Y for the "Objective Stigmator" imaging stigmator.
        /// </summary>
        Point ObjectiveStigmator { get; set; }
        /// <summary>
        /// X and Y for the "Condenser Stigmator" illumination stigmator.
        /// </summary>
        /// <remarks>
        /// There are also 3 objects with same rawstress:
        /// <br /> ImageRotation
        /// <br /> Illumination Rotation
        /// <br /> Diffraction Rotation
        /// </remarks>
        Point CondenserStigmator { get; set; }
        /// <summary>
        /// X and Y for the "Diffraction Stigmator" diffraction stigmator.
        /// </summary>
        /// <remarks>
        /// It's raw object but its value is calculated in "Diffraction Stigmator" 
        /// and "TEM Image and Diffraction Rotation" objects, so use them instead.
        /// </remarks>
        Point DiffractionStigmator { get; set; }
        /// <summary>
        /// X and Y for the "Gun Stigmator" gun stigmator.
        /// </summary>
        Point GunStigmator { get; set; }
        /// <summary>
        /// X and Y for the X stigmator (it seems that it fix probe asymmetry in EFTEM).
        /// </summary>
        Point XStigmator { get; set; }
    }
}
