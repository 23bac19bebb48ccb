/*
 * Reads and writes lens outputs through the optics lens collection. Values are either normal
 * output values or, through the lens-alignment view of the same lens, raw values with their
 * limits. Each call maps the LensType to the instrument's lens id, looks the lens up afresh, and
 * runs the access inside ComExceptionHandler.Handle labelled "Lens {lensName}". GetLenses works
 * the other way, mapping instrument lens ids back to LensType.
 */
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;
using System;
using System.Collections.Generic;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Controls access to actual TEM/STEM lens values.
    /// </summary>
    public class Lenses : OpticsBase, ILenses
    {

        ///<inheritdoc/>
        public Lenses(IomCoreRCW.Instrument4Connection iomConnection) : base(iomConnection)
        {
            
        }

        /// <summary>
        /// This is used only as the feature text in the NotSupportedException message for lenses
        /// without raw-value access.
        /// </summary>
        private const string RawValueFeature = "raw value";

        ///<inheritdoc/>
        public double GetValue(LensType lensName)
        {
            return ComExceptionHandler.Handle(() => GetLens(lensName).OutputValue, $"Lens {lensName}");
        }

        ///<inheritdoc/>
        public void SetValue(LensType lensName, double value)
        {
            ComExceptionHandler.Handle(() => GetLens(lensName).OutputValue = value, $"Lens {lensName}");
        }

        ///<inheritdoc/>
        public double GetValueRaw(LensType lensName)
        {
            return ComExceptionHandler.Handle(() => GetLensAlignment(lensName, RawValueFeature).RawOutputValue, $"Lens {lensName}");
        }

        ///<inheritdoc/>
        public void SetValueRaw(LensType lensName, double value)
        {
            ComExceptionHandler.Handle(() => GetLensAlignment(lensName, RawValueFeature).RawOutputValue = value, $"Lens {lensName}");
        }

        ///<inheritdoc/>
        public Range<double> LimitsRaw(LensType lensName)
        {
            return ComExceptionHandler.Handle(() =>
            {
                ILensAlignments lens = GetLensAlignment(lensName, RawValueFeature);
                // The limits are read from the alignment view, the same one used for raw get and
                // set, so they go with raw values and not with OutputValue.
                return new Range<double>(lens.MinimumRawOutputValue, lens.MaximumRawOutputValue);
            }, $"Lens {lensName}");
        }

        ///<inheritdoc/>
        public List<LensType> GetLenses
        {
            get
            {
                List<LensType> lenses = new List<LensType>();
                foreach (ILens lens in LensCollection)
                {
                    var lensType = lens.Id.ToUpcLensType();
                    // Instrument lenses with no LensType mapping come back as null and are left
                    // out. The list can therefore be shorter than the collection, and it is empty
                    // if no lens maps.
                    if (lensType != null)
                    {
                        lenses.Add((LensType)lensType);
                    }
                }

                return lenses;
            }
        }

        private ILensCollection LensCollection => Optics.Lenses.As<ILensCollection>();
        
        private ILens GetLens(LensType lensName)
        {
            // GetLensAlignment indexes this same entry but requests ILensAlignments instead of
            // ILens.
            return LensCollection[lensName.ToIomLensType()].As<ILens>();
        }

        private ILensAlignments GetLensAlignment(LensType lensName, string feature)
        {
            // IntermediateIpu has no raw-value alignment access; the raw get, set and limits calls all throw
            // for it before any COM call is made.
            if (lensName == LensType.IntermediateIpu)
            {
                throw new NotSupportedException($"{lensName} doesn't support {feature}.");
            }

            return LensCollection[lensName.ToIomLensType()].As<ILensAlignments>();
        }
    }
}
