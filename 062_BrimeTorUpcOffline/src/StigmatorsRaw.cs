/*
 * Stores raw settings for the objective, gun, condenser, diffraction and X stigmators as points in
 * memory. Each setter passes the value through Clip with the shared -1..1 range before storing it,
 * so out-of-range input is clamped rather than rejected.
 */
using System;

using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class StigmatorsRaw: IStigmatorsRaw
	{
		public bool XStigmatorAvailable => true;

		public Point ObjectiveStigmator
		{
			get => objective;
			set => objective = value.Clip(opticUnitRange);
		}

		public Point GunStigmator
		{
			get => gun;
			set => gun = value.Clip(opticUnitRange);
		}

		public Point CondenserStigmator
		{
			get => condenser;
			set => condenser = value.Clip(opticUnitRange);
		}

		public Point DiffractionStigmator
		{
			get => diffraction;
			set => diffraction = value.Clip(opticUnitRange);
		}

		public Point XStigmator
		{
			get => x;
			set => x = value.Clip(opticUnitRange);
		}

		private readonly Range<double> opticUnitRange = new Range<double>(-1, 1);

		/// <summary>
		/// Every stigmator starts at the origin.
		/// </summary>
		private Point objective = new Point(0, 0);
		private Point gun = new Point(0, 0);
		private Point condenser = new Point(0, 0);
		private Point diffraction = new Point(0, 0);
		private Point x = new Point(0, 0);
	}
}
