/*
 * Offline aberration correction that is always available; first- and second-order correction
 * ignore their inputs, including a null dwell time, and report Good.
 */
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class CorrectAberrations : ICorrectAberrations
	{
		public bool Available => true;

		public ResultQuality CorrectFirstOrderAberrations(CorrectAberrationsParameters parameters) => ResultQuality.Good;

		public ResultQuality CorrectSecondOrderAberrations(double? dwellTime) => ResultQuality.Good;
	}
}
