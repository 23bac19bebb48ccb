/*
 * Maps aperture-centering data between the microscope library's run types and the Upc interface
 * structures. ToUpcParameters copies each run setting into a new ApertureCenteringParameters.
 * FromUpcApertureCenteringResults builds a RunApertureCenteringResults by converting the quality
 * with FromUpcResultQuality and each off-center entry with the private FromUpcCenteringResult
 * helper, then copying the message.
 */
using BrimeTor.Upc.Interface;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Servers.Implementation.Converters
{
    /// <summary>
    /// Converts an ApertureCentering instance between the corresponding 
    /// UpcServer structures and the properties of the instance. 
    /// </summary>
    static public class ApertureCenteringConverter
    {
        /// <summary>
        /// Converts the properties of the instance into an ApertureCenteringParameters structure.
        /// </summary>
        static public ApertureCenteringParameters ToUpcParameters(this RunApertureCenteringSettings settings)
        {
            // Values are copied as given, with no validation or defaulting; calling this on a null
            // settings reference throws NullReferenceException at the first property read.
            ApertureCenteringParameters upcApertureCenteringParameters =
                new ApertureCenteringParameters
                {
                    MaximumAllowedDistance = settings.MaximumAllowedDistance,
                    ApertureNames = settings.ApertureNames,
                    MaximumIterations = settings.MaximumIterations,
                    BeamDiameterChangeAllowed = settings.BeamDiameterChangeAllowed,
                    StageMovementAllowed = settings.StageMovementAllowed,
                    CheckOnlyMode = settings.CheckOnlyMode
                };
            return upcApertureCenteringParameters;
        }

        /// <summary>
        /// Converts an ApertureCenteringResult structure into the properties of the instance.
        /// </summary>
        static public RunApertureCenteringResults FromUpcApertureCenteringResults(this ApertureCenteringResult results)
        {
            var runApertureCenteringResult = new RunApertureCenteringResults();

            runApertureCenteringResult.Quality = results.Quality.FromUpcResultQuality();
            // Select keeps the Upc entry order, and ToList builds the list at once rather than
            // leaving a deferred query; a null OffCenterDistances makes Select throw
            // ArgumentNullException.
            runApertureCenteringResult.OffCenterDistances = results.OffCenterDistances
                .Select((result) => result.FromUpcCenteringResult()).ToList();
            runApertureCenteringResult.Message = results.Message;

            return runApertureCenteringResult;
        }

        /// <summary>
        /// Both namespaces define CenteringResult, so full qualification fixes the Upc type as the
        /// source and the library type as the target.
        /// </summary>
        static private Libraries.TemMicroscope.Structures.CenteringResult FromUpcCenteringResult(this Upc.Interface.Structures.CenteringResult result)
        {
            Libraries.TemMicroscope.Structures.CenteringResult centeringResult = new Libraries.TemMicroscope.Structures.CenteringResult();
            centeringResult.Name = result.Name;
            centeringResult.OffCenterDistance = result.OffCenterDistance;

            return centeringResult;
        }
    }
}
