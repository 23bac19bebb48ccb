using System;
using System.Collections.Generic;
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;

namespace BrimeTor.Upc
{
    /// <summary>
    /// Wraps the instrument's lens collection, mapping the public lens names one to one onto the
    /// COM lens identifiers.
    /// </summary>
    public class Lenses : OpticsBase, ILenses
    {
        public Lenses(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        /// <summary>
        /// Fetched again on every access, so each call sees the instrument's current lens
        /// collection.
        /// </summary>
        private ILensCollection LensCollection => Optics.Lenses.As<ILensCollection>();

        /// <summary>
        /// COM failures are routed through the shared handler, tagged with the lens name for the
        /// message.
        /// </summary>
        public double GetValue(LensType lensName)
        {
            return ComExceptionHandler.Handle(() => LensCollection[ConvertUpcLensTypeToEnum(lensName)].As<ILens>().OutputValue, $"Lens {lensName}");
        }

        public void SetValue(LensType lensName, double value)
        {
            ComExceptionHandler.Handle(() => LensCollection[ConvertUpcLensTypeToEnum(lensName)].As<ILens>().OutputValue = value, $"Lens {lensName}");
        }

        /// <summary>
        /// Raw values go through the alignments interface rather than the ordinary lens interface,
        /// so they bypass the scaled output value.
        /// </summary>
        public double GetValueRaw(LensType lensName)
        {
            return ComExceptionHandler.Handle(() => LensCollection[ConvertUpcLensTypeToEnum(lensName)].As<ILensAlignments>().RawOutputValue, $"Lens {lensName}");
        }

        public void SetValueRaw(LensType lensName, double value)
        {
            ComExceptionHandler.Handle(() => LensCollection[ConvertUpcLensTypeToEnum(lensName)].As<ILensAlignments>().RawOutputValue = value, $"Lens {lensName}");
        }

        /// <summary>
        /// Range of the raw output value as reported by the instrument; read before setting a raw
        /// value to stay in bounds.
        /// </summary>
        public Limits LimitsRaw(LensType lensName)
        {
            return ComExceptionHandler.Handle(() =>
            {
                var limits = LensCollection[ConvertUpcLensTypeToEnum(lensName)].As<ILensAlignments>();
                return new Limits(limits.MinimumRawOutputValue, limits.MaximumRawOutputValue);
            }, $"Lens {lensName}");
        }

        /// <summary>
        /// Lists only lenses the instrument reports that also have a public name; any others are
        /// skipped silently, so the list can be shorter than the collection or empty.
        /// </summary>
        public List<LensType> GetLenses
        {
            get
            {
                var lenses = new List<LensType>();
                
                foreach (ILens lens in LensCollection)
                {
                    var upcElement = ConvertEnumToUpcLensType(lens.Id);
                    
                    if (upcElement.HasValue)
                    {
                        lenses.Add(upcElement.Value);
                    }
                }

                return lenses;
            }
        }

        /// <summary>
        /// Returns null for identifiers with no public counterpart, which lets callers filter them
        /// out instead of failing.
        /// </summary>
        private LensType? ConvertEnumToUpcLensType(enLens lens)
        {
            switch (lens)
            {
                case enLens.enLens_CP_1:
                    return LensType.CP_1;
                case enLens.enLens_OLf:
                    return LensType.OLf;
                case enLens.enLens_CP_2:
                    return LensType.CP_2;
                case enLens.enLens_CM_1:
                    return LensType.CM_1;
                case enLens.enLens_CM_2:
                    return LensType.CM_2;
                case enLens.enLens_CM_3:
                    return LensType.CM_3;
                case enLens.enLens_OM:
                    return LensType.OM;
                case enLens.enLens_IL:
                    return LensType.IL;
                case enLens.enLens_PL:
                    return LensType.PL;
                case enLens.enLens_OL:
                    return LensType.OL;
                case enLens.enLens_CP_1_POST:
                    return LensType.CP_1_POST;
                case enLens.enLens_CP_2_POST:
                    return LensType.CP_2_POST;
                case enLens.enLens_CM_1_POST:
                    return LensType.CM_1_POST;
                case enLens.enLens_CM_2_POST:
                    return LensType.CM_2_POST;
                case enLens.enLens_CM_3_POST:
                    return LensType.CM_3_POST;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The reverse mapping throws instead of returning null, because a caller asked for a
        /// specific lens that cannot be addressed. Adding a lens means adding it to both switches.
        /// </summary>
        private enLens ConvertUpcLensTypeToEnum(LensType lensName)
        {
            switch (lensName)
            {
                case LensType.CP_1:
                    return enLens.enLens_CP_1;
                case LensType.OLf:
                    return enLens.enLens_OLf;
                case LensType.CP_2:
                    return enLens.enLens_CP_2;
                case LensType.CM_1:
                    return enLens.enLens_CM_1;
                case LensType.CM_2:
                    return enLens.enLens_CM_2;
                case LensType.CM_3:
                    return enLens.enLens_CM_3;
                case LensType.OM:
                    return enLens.enLens_OM;
                case LensType.IL:
                    return enLens.enLens_IL;
                case LensType.PL:
                    return enLens.enLens_PL;
                case LensType.OL:
                    return enLens.enLens_OL;
                case LensType.CP_1_POST:
                    return enLens.enLens_CP_1_POST;
                case LensType.CP_2_POST:
                    return enLens.enLens_CP_2_POST;
                case LensType.CM_1_POST:
                    return enLens.enLens_CM_1_POST;
                case LensType.CM_2_POST:
                    return enLens.enLens_CM_2_POST;
                case LensType.CM_3_POST:
                    return enLens.enLens_CM_3_POST;
                default:
                    throw new NotImplementedException($"Lens {lensName} is not implemented.");
            }
        }
    }
}
