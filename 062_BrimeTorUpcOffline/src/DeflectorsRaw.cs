/*
 * Stores raw deflector coil pairs, upper and lower for beam, gun, image and X, as points in
 * memory. Every setter passes the incoming point through Clip with the shared -1..1 range before
 * storing it, so out-of-range input is clamped rather than ignored as in the logical deflectors,
 * and nothing throws.
 */
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;


// ReSharper disable LocalizableElement
// ReSharper disable CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class DeflectorsRaw: IDeflectorsRaw
	{
		public bool XDeflectorAvailable => true;

		public Point BeamUpper
		{
			get => beamUpper;
			set => beamUpper = value.Clip(opticUnitRange);
		}

		public Point BeamLower
		{
			get => beamLower;
			set => beamLower = value.Clip(opticUnitRange);
		}
		public Point GunUpper
		{
			get => gunUpper;
			set => gunUpper = value.Clip(opticUnitRange);
		}
		public Point GunLower
		{
			get => gunLower;
			set => gunLower = value.Clip(opticUnitRange);
		}
		public Point ImageUpper
		{
			get => imageUpper;
			set => imageUpper = value.Clip(opticUnitRange);
		}
		public Point ImageLower
		{
			get => imageLower;
			set => imageLower = value.Clip(opticUnitRange);
		}

		public Point XUpper
		{
			get => xUpper;
			set => xUpper = value.Clip(opticUnitRange);
		}

		public Point XLower
		{
			get => xLower;
			set => xLower = value.Clip(opticUnitRange);
		}

		/// <summary>
		/// Shared by all eight setters, so changing it changes the limit for every coil at once.
		/// </summary>
		private readonly Range<double> opticUnitRange = new Range<double>(-1, 1);

		/// <summary>
		/// Every coil starts at the origin.
		/// </summary>
		private Point beamUpper = new Point(0, 0);
		private Point beamLower = new Point(0, 0);
		private Point gunUpper = new Point(0, 0);
		private Point gunLower = new Point(0, 0);
		private Point imageUpper = new Point(0, 0);
		private Point imageLower = new Point(0, 0);
		private Point xUpper = new Point(0, 0);
		private Point xLower = new Point(0, 0);
	}
}
