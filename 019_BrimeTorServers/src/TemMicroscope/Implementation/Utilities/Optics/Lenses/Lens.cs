/*
 * Wraps one lens of the ILenses interface, identified by its LensType, and exposes its value, raw
 * value and raw limits. Every read goes to the interface; nothing is cached.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics.Lenses
{
  public class Lens
  {
    public readonly LensType UpcType;
    public readonly string Name;

    private readonly ILenses upcLenses;

    public Lens(string name, LensType upcType, ILenses upcLenses)
    {
      UpcType = upcType;
      Name = name;

      this.upcLenses = upcLenses;
    }

    public double Value => upcLenses.GetValue(UpcType);

    public double ValueRaw
    {
      get => upcLenses.GetValueRaw(UpcType);
      set
      {
        // The limits are fetched afresh from LimitsRaw on each set. A raw value outside them
        // throws ApplicationServerException and is never passed to SetValueRaw.
        if (!Limits.IsValueInsideLimits(value))
          throw new ApplicationServerException($"{value} value is out of range.");

        upcLenses.SetValueRaw(UpcType, value);
      }
    }

    public Limits Limits => upcLenses.LimitsRaw(UpcType).ToLimits();
  }
}
