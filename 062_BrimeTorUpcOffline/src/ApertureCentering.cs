/*
 * Offline aperture centering: C2 centering always reports itself available and returns a Good
 * result with an empty centering list and empty message, whatever the parameters.
 */
using System.Collections.Generic;

using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class ApertureCentering: IApertureCentering
	{
		public bool IsC2CenteringAvailable => true;

		public ApertureCenteringResult C2Centering(ApertureCenteringParameters parameters) =>
			new ApertureCenteringResult(ResultQuality.Good, new List<CenteringResult>(), string.Empty);
	}
}
