/*
 * Describes one aperture whose name, type, diameter and reference position are fixed at
 * construction. Offset is the only value that can change, and both of its axes must lie within a
 * fixed range.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Aperture : IAperture
    {
        /// <summary>
        /// The range is 0 to 7.95E-3 for X and for Y alike, so any negative component is rejected.
        /// </summary>
        private readonly RangeData<double> _offsetRange = new RangeData<double>(0.0, 7.95E-3);
        private Vector _offset;
        public Aperture(string name,
            ApertureType apertureType,
            double diameter,
            Vector referencePosition,
            Vector offset)
        {
            Name = name;
            Type = apertureType;
            Diameter = diameter;
            ReferencePosition = referencePosition;
            // Assigning through the property runs the range check, so an out-of-range initial
            // offset makes the constructor throw.
            Offset = offset;
        }
        public string Name { get; }
        public ApertureType Type { get; }
        public double Diameter { get; }
        public Vector ReferencePosition { get; }
        public Vector Offset
        {
            get => _offset;
            set
            {
                if (!_offsetRange.ContainsValue(value.X) || !_offsetRange.ContainsValue(value.Y))
                    throw new ApertureMechanismException("Offset out of range.");
                _offset = value;
            }
        }
    }
}
