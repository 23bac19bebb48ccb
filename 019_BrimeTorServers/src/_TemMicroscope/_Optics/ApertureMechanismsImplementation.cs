/*
 * Exposes the column's aperture mechanisms as handles, either through fixed properties or by
 * string id, and lists the ones that can be used. Every path reads the mechanism list afresh from
 * the microscope column in ServerContext, so results follow the current hardware configuration. A
 * handle is only produced for a mechanism that exists and is motor-driven. Any other case throws
 * an ApplicationServerException.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class ApertureMechanismsImplementation : ImplementationBase, IApertureMechanismsImplementation
    {
        /// <summary>
        /// Each access re-queries the column and builds a new handle, so reading this property
        /// throws if C1 is absent or not motorized.
        /// </summary>
        public ApertureMechanismHandle C1 => CreateApertureMechanismHandle(ApertureMechanismId.C1);

        public ApertureMechanismHandle C2 => CreateApertureMechanismHandle(ApertureMechanismId.C2);

        public ApertureMechanismHandle C3 => CreateApertureMechanismHandle(ApertureMechanismId.C3);

        public ApertureMechanismHandle Objective => CreateApertureMechanismHandle(ApertureMechanismId.OBJ);

        public ApertureMechanismHandle SA => CreateApertureMechanismHandle(ApertureMechanismId.SA);

        public ApertureMechanismHandle GetMechanism(string id)
        {
            // The string id is turned into the column's enum value before the same existence and
            // motor checks run.
            return CreateApertureMechanismHandle(EnumConverter.ToOmpApertureMechanismId(id));
        }

        public List<string> GetAvailable()
        {
            // Keeps only motorized mechanisms and converts their ids to strings. It then drops any
            // string that is not in the library's ApertureMechanismType item list.
            return GetApertureMechanisms()
                .Where(mechanism => mechanism.Type == ApertureMechanismType.Motor)
                .Select(mechanism => EnumConverter.FromOmpApertureMechanismId(mechanism.Id))
                .Where(id => BrimeTor.Libraries.TemMicroscope.Enumerations.ApertureMechanismType.GetAllItems().Contains(id))
                .ToList();
        }

        private ApertureMechanismHandle CreateApertureMechanismHandle(ApertureMechanismId id)
        {
            // A missing id throws here, before the motor check, so the two failures give different
            // messages.
            var mechanism = GetApertureMechanisms().FirstOrDefault(x => x.Id == id)
                ?? throw new ApplicationServerException($"System doesn't support aperture mechanism {id}.");

            if (mechanism.Type != ApertureMechanismType.Motor)
            {
                throw new ApplicationServerException("Aperture mechanism is not motorized.");
            }

            // The handle stores only the enum name of the mechanism id, not the mechanism object.
            return new ApertureMechanismHandle(mechanism.Id.ToString());
        }

        private IEnumerable<IApertureMechanism> GetApertureMechanisms()
        {
            return ServerContext.MicroscopeOmp.Column.ApertureMechanisms;
        }
    }
}
