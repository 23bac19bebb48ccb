/*
 * Validates a requested stage move against per-axis limits before it is made, and throws
 * ApplicationServerException on the first axis whose target lies outside its limits.
 */
using System.Collections.Generic;

using Rendario.Applications.Common.Omp.Interface;

using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;


namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Stage
{
	public static class PositionChecker
	{
		/// <summary>
		/// For a relative move the target is currentPosition plus position, otherwise position
		/// itself. Axes with no entry in stageLimits are skipped, so an empty dictionary accepts
		/// any position.
		/// </summary>
		public static void CheckPositionLimits(StagePosition position, StagePosition currentPosition, Dictionary<StageAxisMask, Limits> stageLimits, bool relative)
		{
			var possiblePositionAfterRelativeMove = relative ? currentPosition + position : position;
			foreach (var axis in StageAxis.GetAllItems())
			{
				var mask = axis.ToAxisMask();
				if (stageLimits.ContainsKey(mask))
				{
					CheckPositionLimits(axis, stageLimits[axis.ToAxisMask()], possiblePositionAfterRelativeMove[axis]);
				}
			}
		}

		private static void CheckPositionLimits(string axis, Limits axisLimits, double? position)
		{
			// A null axis value means that axis is not part of the move, so it passes without a
			// check.
			if (position != null && !axisLimits.IsValueInsideLimits(position.Value))
			{
				throw new ApplicationServerException("Position is out of limits on axis " + axis + " " +
				                                     $"(value = {position.Value:G8}, limits = {axisLimits}).");
			}
		}
	}
}
