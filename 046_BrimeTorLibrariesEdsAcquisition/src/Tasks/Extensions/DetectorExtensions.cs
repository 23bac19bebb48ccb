/*
 * Helpers that prepare detectors: they create a SuperX detector context with a dispersion and a
 * shaping time, and insert retractable SuperX or STEM detectors that are not yet inserted.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions
{
    internal static class DetectorExtensions
    {
        public static ISuperXDetectorContext CreateContext(this ISuperXDetector superXDetector, double dispersion, double shapingTime)
        {
            // Turns an ArgumentException from a setter into one that names the rejected parameter;
            // the original exception is not kept as the inner exception.
            void SetContextParameter(Action setParameterAction, string argumentName)
            {
                try
                {
                    setParameterAction();
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException(argumentName + " value is not valid.");
                }
            }

            // Dispersion is set before shaping time, so an invalid dispersion is reported first.
            var superXDetectorContext = superXDetector.CreateContext();

            SetContextParameter(() => { superXDetectorContext.Dispersion = dispersion; }, "Dispersion");
            SetContextParameter(() => { superXDetectorContext.ShapingTime = shapingTime;}, "Shaping time");

            return superXDetectorContext;
        }

        public static void InsertIfRetractable(this ISuperXDetector detector)
        {
            // Detectors that are not retractable, or are already inserted, are left untouched.
            if (detector.IsRetractable && detector.InsertionState != DetectorInsertionState.KDetectorInserted)
            {
                detector.Insert();
            }
        }

        public static void InsertIfRetractable(this IStemDetector detector)
        {
            if (detector.IsRetractable && detector.InsertionState != DetectorInsertionState.KDetectorInserted)
            {
                detector.Insert();
            }
        }
    }
}
