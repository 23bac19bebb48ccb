/*
 * Reads and writes lens outputs of the instrument optics through the COM lens collection,
 * translating between the public LensType enumeration and the COM enLens values. Calibrated values
 * go through the ILens view of a collection entry, while raw values and their limits go through
 * the ILensAlignments view of the same entry. Every accessor maps the LensType to enLens first, so
 * an unmapped type throws before any COM call, and it runs the COM access inside
 * ComExceptionHandler.Handle with a label naming the lens. Listing lenses works the other way
 * round, keeping only the collection entries whose id has a LensType.
 */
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
    public class Lenses : OpticsBase, ILenses
    {
        public Lenses(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        /// <summary>
        /// Fetched from Optics again on every access rather than cached, so each call below walks
        /// Optics.Lenses and casts it anew.
        /// </summary>
        private ILensCollection LensCollection => Optics.Lenses.As<ILensCollection>();

        /// <summary>
        /// Calibrated output of one lens, read through the ILens view; SetValue below writes the
        /// same property.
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
        /// Raw counterparts of GetValue and SetValue: the same collection entry is cast to
        /// ILensAlignments and RawOutputValue is used instead of OutputValue.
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
        /// Both bounds are read from one ILensAlignments cast of the entry and returned as
        /// Limits(minimum, maximum) in the same raw units as GetValueRaw.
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
        /// Built fresh on each get. Entries whose enLens id has no LensType mapping are dropped
        /// without raising, so the list can be shorter than the collection.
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
        /// Inverse of ConvertUpcLensTypeToEnum for the same fifteen lenses. Returning null instead
        /// of throwing lets GetLenses skip instrument lenses that have no LensType.
        /// </summary>
        private LensType? ConvertEnumToUpcLensType(enLens lens)
        {
            switch (lens)
            {
                case enLens.enLens_C1:
                    return LensType.C1;
                case enLens.enLens_C2:
                    return LensType.C2;
                case enLens.enLens_C3:
                    return LensType.C3;
                case enLens.enLens_Lorentz:
                    return LensType.Lorentz;
                case enLens.enLens_Mini:
                    return LensType.Mini;
                case enLens.enLens_Objective:
                    return LensType.Objective;
                case enLens.enLens_Diffraction:
                    return LensType.Diffraction;
                case enLens.enLens_Intermediate:
                    return LensType.Intermediate;
                case enLens.enLens_P1:
                    return LensType.P1;
                case enLens.enLens_P2:
                    return LensType.P2;
                case enLens.enLens_X:
                    return LensType.X;
                case enLens.enLens_ImageCorrectorTL11:
                    return LensType.ImageCorrectorTL11;
                case enLens.enLens_ImageCorrectorTL12:
                    return LensType.ImageCorrectorTL12;
                case enLens.enLens_ImageCorrectorTL21:
                    return LensType.ImageCorrectorTL21;
                case enLens.enLens_ImageCorrectorTL22:
                    return LensType.ImageCorrectorTL22;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A LensType with no case here throws NotImplementedException in every accessor, even when
        /// GetLenses listed it, so a new lens type needs a case in both switches.
        /// </summary>
        private enLens ConvertUpcLensTypeToEnum(LensType lensName)
        {
            switch (lensName)
            {
                case LensType.C1:
                    return enLens.enLens_C1;
                case LensType.C2:
                    return enLens.enLens_C2;
                case LensType.C3:
                    return enLens.enLens_C3;
                case LensType.Lorentz:
                    return enLens.enLens_Lorentz;
                case LensType.Mini:
                    return enLens.enLens_Mini;
                case LensType.Objective:
                    return enLens.enLens_Objective;
                case LensType.Diffraction:
                    return enLens.enLens_Diffraction;
                case LensType.Intermediate:
                    return enLens.enLens_Intermediate;
                case LensType.P1:
                    return enLens.enLens_P1;
                case LensType.P2:
                    return enLens.enLens_P2;
                case LensType.X:
                    return enLens.enLens_X;
                case LensType.ImageCorrectorTL11:
                    return enLens.enLens_ImageCorrectorTL11;
                case LensType.ImageCorrectorTL12:
                    return enLens.enLens_ImageCorrectorTL12;
                case LensType.ImageCorrectorTL21:
                    return enLens.enLens_ImageCorrectorTL21;
                case LensType.ImageCorrectorTL22:
                    return enLens.enLens_ImageCorrectorTL22;
                default:
                    throw new NotImplementedException($"Lens {lensName} is not implemented.");
            }
        }
    }
}
