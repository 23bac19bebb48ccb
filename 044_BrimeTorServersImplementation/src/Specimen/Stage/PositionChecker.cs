/*
 * Checks a requested stage position against per-axis limits before a move, throwing
 * ApplicationServerException at the first axis out of range.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;

namespace BrimeTor.Servers.Implementation.Specimen.Stage
{
    public static class PositionChecker
    {
        public static void CheckPositionLimits(StagePosition position, StagePosition currentPosition,
                                               Dictionary<StageAxisMask, Limits> stageLimits, bool relative)
        {
            // A relative request is checked as current plus offset, so current X 10e-6 with
            // relative X 5e-6 is checked as 15e-6.
            StagePosition positionToCheck = relative ? currentPosition + position : position;
            
            foreach (string axis in StageAxis.GetAllItems())
            {
                var axisMask = StageConverter.ToAxisMask(axis);
                // Axes without an entry in the limits dictionary are not checked.
                if (stageLimits.ContainsKey(axisMask))
                {
                    CheckPositionLimits(axis, stageLimits[StageConverter.ToAxisMask(axis)], positionToCheck[axis]);
                }
            }
        }

        private static void CheckPositionLimits(string axis, Limits axisLimits, double? position)
        {
            // An axis with no value in the position is skipped; the message prints the value with
            // eight significant digits.
            if (position != null && !axisLimits.IsValueInsideLimits(position.Value))
            {
                throw new ApplicationServerException("Position is out of limits on axis " + axis + " " +
                                                     $"(value = {position.Value:G8}, limits = {axisLimits}).");
            }
        }
    }
}
