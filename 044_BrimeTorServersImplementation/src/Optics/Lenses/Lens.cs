/*
 * Wraps one lens type from the lens interface as a named object with a calibrated value, a raw
 * value and raw limits. The name is supplied by LensController. Every property calls the lens
 * interface on each access instead of caching.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using Limits = BrimeTor.Libraries.TemMicroscope.Structures.Limits;

namespace BrimeTor.Servers.Implementation.Optics.Lenses
{
    public class Lens
    {
        private readonly LensType upcType;
        private readonly ILenses upcLenses;

        public string Name { get; }

        public Lens(string name, LensType upcType, ILenses upcLenses)
        {
            Name = name;
            this.upcType = upcType;
            this.upcLenses = upcLenses;
        }

        public double Value
        {
            get => upcLenses.GetValue(upcType);
            set => upcLenses.SetValue(upcType, value);
        }

        /// <summary>
        /// Raw writes are checked against limits and rejected with ApplicationServerException.
        /// Writes to Value are not checked here.
        /// </summary>
        public double ValueRaw
        {
            get => upcLenses.GetValueRaw(upcType);
            set
            {
                if (Limits.IsValueInsideLimits(value))
                {
                    upcLenses.SetValueRaw(upcType, value);
                }
                else
                {
                    throw new ApplicationServerException($"{value} value is out of range.");
                }
            }
        }

        /// <summary>
        /// Fetched and converted again on every access, so it reflects whatever raw limits the
        /// interface reports at that moment.
        /// </summary>
        public Limits Limits => upcLenses.LimitsRaw(upcType).ToLimits();
    }
}
