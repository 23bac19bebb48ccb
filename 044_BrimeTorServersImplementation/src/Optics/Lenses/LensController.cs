/*
 * Presents the system's lenses under fixed display names and looks them up by those names. Only
 * lens types that the hardware lists and that also appear in the name table are exposed; any other
 * reported type is skipped.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Optics.Lenses
{
    public class LensController : ILensController
    {
        private readonly ILenses upcLenses;

        private static readonly Dictionary<LensType, string> LensNameConversions = new Dictionary<LensType, string>
        {
            {LensType.C1, "C1"},
            {LensType.C2, "C2"},
            {LensType.C3, "C3"},
            {LensType.Lorentz, "LORENTZ"},
            {LensType.Mini, "MINI"},
            {LensType.Objective, "OBJECTIVE"},
            {LensType.Diffraction, "DIFFRACTION" },
            {LensType.Intermediate, "INTERMEDIATE" },
            {LensType.P1, "P1" },
            {LensType.P2, "P2" },
            {LensType.Ctf, "X" },
            {LensType.AuxTl11, "IMAGE_CORRECTOR_TL11"},
            {LensType.AuxTl12, "IMAGE_CORRECTOR_TL12"},
            {LensType.AuxTl21, "IMAGE_CORRECTOR_TL21"},
            {LensType.AuxTl22, "IMAGE_CORRECTOR_TL22"},
        };

        public LensController(ILenses upcLenses)
        {
            this.upcLenses = upcLenses;
        }

        /// <summary>
        /// Each access enumerates the hardware lens list again and builds new Lens objects.
        /// </summary>
        public List<string> LensNames => Lenses.Select(x => x.Name).ToList();

        public Lens GetLens(string lensName)
        {
            // The comparison is ordinal and case-sensitive, so "c1" does not find the C1 lens. If
            // the hardware reports a type twice, the first entry wins.
            return Lenses.FirstOrDefault(l => l.Name == lensName) ?? throw new ApplicationServerException($"Lens '{lensName}' doesn't exist.");
        }

        /// <summary>
        /// Lazily evaluated, so every enumeration asks upcLenses.GetLenses for the current list.
        /// </summary>
        private IEnumerable<Lens> Lenses => this.upcLenses.GetLenses
                                                .Where(l => LensNameConversions.ContainsKey(l))
                                                .Select(l => new Lens(LensNameConversions[l], l, upcLenses));
    }
}
