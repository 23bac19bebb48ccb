/*
 * Exposes the lenses reported by ILenses under fixed string names and finds a lens by its name. A
 * lens type that the interface reports but the static map lacks is left out, so only lenses that
 * are both mapped and present can be reached.
 */
using System.Collections.Generic;
using System.Linq;

using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics.Lenses
{
  public class LensController : ILensController
  {
    private readonly ILenses upcLenses;

    static LensController()
    {
      // Each name is the enum member's own name; the static constructor fills the map before any
      // instance or static member is used.
      LensNameConversions = new Dictionary<LensType, string>
      {
        { LensType.C1, "C1" },
        { LensType.C2, "C2" },
        { LensType.C3, "C3" },
        { LensType.LORENTZ, "LORENTZ" },
        { LensType.MINI, "MINI" },
        { LensType.OBJECTIVE, "OBJECTIVE" },
        { LensType.DIFFRACTION, "DIFFRACTION" },
        { LensType.INTERMEDIATE, "INTERMEDIATE" },
        { LensType.P1, "P1" },
        { LensType.P2, "P2" },
        { LensType.X, "X" },
        { LensType.IMAGE_CORRECTOR_TL11, "IMAGE_CORRECTOR_TL11" },
        { LensType.IMAGE_CORRECTOR_TL12, "IMAGE_CORRECTOR_TL12" },
        { LensType.IMAGE_CORRECTOR_TL21, "IMAGE_CORRECTOR_TL21" },
        { LensType.IMAGE_CORRECTOR_TL22, "IMAGE_CORRECTOR_TL22" },
      };
    }

    private static readonly Dictionary<LensType, string> LensNameConversions;

    public LensController(ILenses upcLenses)
    {
      this.upcLenses = upcLenses;
    }

    public List<string> LensNames => Lenses.Select(l => l.Name).ToList();

    /// <summary>
    /// The match is exact and case-sensitive; an unknown or unmapped name throws
    /// ApplicationServerException.
    /// </summary>
    public Lens GetLens(string lensName)
    {
      return Lenses.FirstOrDefault(l => l.Name == lensName)
        ?? throw new ApplicationServerException($"Lens '{lensName}' doesn't exist.");
    }

    /// <summary>
    /// This is re-evaluated on every access, so each call queries GetLenses again and creates new
    /// Lens objects.
    /// </summary>
    private IEnumerable<Lens> Lenses => this
      .upcLenses
      .GetLenses
      .Where(l => LensNameConversions.ContainsKey(l))
      .Select(l => new Lens(LensNameConversions[l], l, upcLenses));
  }
}
