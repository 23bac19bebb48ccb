/*
 * Exposes the raw preset of the X lens alignment and its limits. The alignment is found in the IOM
 * lens collection under Ctf, which maps to enLens_X. It is looked up again on every property
 * access. Lookup failures become NotSupportedException, which IsAvailable catches to answer false.
 */
using System;
using System.Runtime.InteropServices;
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;

namespace BrimeTor.Upc.Implementation
{
    public class XLensAlignments : OpticsBase, BrimeTor.Upc.Interface.IXLensAlignments
    {
        private const LensType XLensType = LensType.Ctf;

        public XLensAlignments(Instrument4Connection iomConnection) : base(iomConnection) { }

        private ILensCollection LensCollection => Optics.Lenses.As<ILensCollection>();

        private IomOpticsAlignmentsRCW.IXLensAlignments XLensAlignment
        {
            get
            {
                try
                {
                    // The chain goes from the lens collection to the X lens interface, then its
                    // alignments, then the X lens alignment interface. A COMException at any of
                    // these steps lands in the first catch.
                    return LensCollection[XLensType.ToIomLensType()].As<IXLens>().Alignments.As<IomOpticsAlignmentsRCW.IXLensAlignments>();
                }
                catch (COMException)
                    {
                        throw new NotSupportedException(string.Format(
                            "{0} lens is not available on this system.", XLensType));
                    }
                catch (NotSupportedException)
                {
                    // Sibling catch blocks do not see each other's throws, so the
                    // NotSupportedException from the COM branch leaves unchanged. This branch only
                    // rewrites a NotSupportedException raised within the try itself.
                    throw new NotSupportedException(string.Format(
                        "{0} lens alignment is not supported on this system.", XLensType));
                }
            }
        }

        /// <inheritdoc />
        public double PresetRaw
        {
            // Each access resolves the alignment again and passes ComExceptionHandler a label that
            // names the lens.
            get => ComExceptionHandler.Handle(() => XLensAlignment.RawPreset, $"LensAlignment {XLensType}");
            set => ComExceptionHandler.Handle(() => XLensAlignment.RawPreset = value, 
                $"LensAlignment {XLensType}");
        }

        /// <inheritdoc />
        public Range<double> PresetLimits => ComExceptionHandler.Handle(() => new Range<double>
            (XLensAlignment.RawPresetMinimum, XLensAlignment.RawPresetMaximum), $"LensAlignment {XLensType}");

        /// <inheritdoc />
        public bool IsAvailable
        {
            get
            {
                try
                {
                    // ReSharper disable once UnusedVariable
                    var dummy = XLensAlignment;
                    return true;
                }
                catch (NotSupportedException)
                {
                    // Both lookup failures end here; any other exception type still propagates
                    // from IsAvailable.
                    return false;
                }
            }
        }
    }
}
