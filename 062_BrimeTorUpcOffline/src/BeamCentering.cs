/*
 * Offline beam centering that is always available; Run ignores its settings and returns a Good
 * result with zero and an empty message.
 */
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class BeamCentering: IBeamCentering
	{
		public bool IsAvailable => true;
		public BeamCenteringResult Run(BeamCenteringSettings settings) =>
			new BeamCenteringResult(ResultQuality.Good, 0, string.Empty);
	}
}
