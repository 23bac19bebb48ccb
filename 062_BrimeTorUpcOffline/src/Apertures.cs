/*
 * Offline apertures without a beam mask: availability is false, and retracting the mask always
 * throws InvalidAsynchronousStateException.
 */
using System.ComponentModel;

using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class Apertures: IApertures
	{
		public bool IsBeamMaskAvailable => false;

		public void RetractBeamMask() =>
			throw new InvalidAsynchronousStateException("Beam mask is not available.");
	}
}
