// Stand-in for the vendor's Rendario.Common.Quantities (outside code, not here): physical values
// with their unit. Value is in the SI base unit (prefix 0) unless a unit says otherwise.
namespace Rendario.Common.Quantities
{
	/// <summary>
	/// Unit symbol with a power-of-ten prefix exponent, e.g. ("m", -9) for nm.
	/// </summary>
	public class Unit
	{
		public Unit(string symbol, int prefixPower = 0)
		{
			Symbol = symbol;
			PrefixPower = prefixPower;
		}

		public string Symbol { get; }

		public int PrefixPower { get; }

		public override string ToString() => PrefixPower == 0 ? Symbol : $"1e{PrefixPower} {Symbol}";
	}

	public class Quantity
	{
		public Quantity(double value, Unit unit)
		{
			Value = value;
			Unit = unit;
		}

		public double Value { get; }

		public Unit Unit { get; }

		public override string ToString() => $"{Value} {Unit}";
	}

	public class Length : Quantity
	{
		public Length(double meters) : base(meters, new Unit("m"))
		{
		}
	}

	public class Angle : Quantity
	{
		public Angle(double radians) : base(radians, new Unit("rad"))
		{
		}
	}

	public class ElectronVolt : Quantity
	{
		public ElectronVolt(double electronVolts) : base(electronVolts, new Unit("eV"))
		{
		}
	}

	public class Frequency : Quantity
	{
		public Frequency(double hertz) : base(hertz, new Unit("Hz"))
		{
		}
	}

	public class Time : Quantity
	{
		public Time(double seconds) : base(seconds, new Unit("s"))
		{
		}
	}

	public class Current : Quantity
	{
		public Current(double amperes) : base(amperes, new Unit("A"))
		{
		}
	}

	public struct Point<T>
	{
		public Point(T x, T y)
		{
			X = x;
			Y = y;
		}

		public T X { get; set; }

		public T Y { get; set; }
	}
}
