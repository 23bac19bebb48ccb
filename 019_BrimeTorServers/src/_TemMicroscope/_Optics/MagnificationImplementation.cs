/*
 * Reads and changes the imaging magnification through the column's projection system. Entries come
 * from a dictionary keyed by uint index, fetched anew on every access for the current objective
 * lens mode, so the available set follows that mode. Value, its setter and Increase require
 * imaging mode and throw otherwise, while AvailableValues returns an empty list instead. Increase
 * moves the projection's index by a step count, clamped to the range of existing indices, and then
 * returns the new Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Optics;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.TemCommon.Tools;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class MagnificationImplementation : ImplementationBase, IMagnificationImplementation
    {
        private IProjection Projection => ServerContext.MicroscopeOmp.Column.Optics.Projection;

        private ObjectiveLensMode ObjectiveLensMode => ServerContext.MicroscopeOmp.Column.Mode.ObjectiveLensMode;

        /// <summary>
        /// Recomputed on every access from the current objective lens mode, so two reads within one
        /// method each fetch the table again.
        /// </summary>
        private IReadOnlyDictionary<uint, IMagnification> Magnifications =>
            Projection.GetTemMagnificationsFull(ObjectiveLensMode);
        
        public List<MagnificationData> AvailableValues
        {
            get 
            {
                // Outside imaging, an empty list is returned rather than an exception, so callers
                // can ask for the list without checking the mode first.
                if(!IsInImaging())
                {
                    return new List<MagnificationData>();
                }

                return Magnifications
                    .Values
                    .Select(CreateMagnificationData)
                    .ToList();
            }
        }

        private MagnificationData CreateMagnificationData(IMagnification ompMagnification)
        {
            // Compares the column's current objective lens mode, not the entry's. One entry
            // without a sub mode while the lens is not in LowMagnification makes the whole
            // AvailableValues call throw.
            if (ompMagnification.OpticalSubMode == OpticalSubMode.NotAvailable && ObjectiveLensMode != ObjectiveLensMode.LowMagnification)
            {
                throw new ApplicationServerException("Objective lens needs to be off (LM) when there is not magnification sub mode.");
            }

            return new MagnificationData(
                ompMagnification.NominalMagnification,
                ompMagnification.CalibratedMagnification,
                ompMagnification.ImageRotation,
                MagnificationLabelConverter.GetMagnificationLabel(ompMagnification),
                MagnificationLabelConverter.GetSubModePrefix(ompMagnification),
                EnumConverter.FromObjectiveLensMode(ompMagnification.ObjectiveLensMode)
            );
        }

        public MagnificationData Value
        {
            get
            {
                CheckMagnificationPreconditions();

                uint index = Projection.MagnificationIndex;

                // Index 0 is taken to mean no magnification is selected.
                if (index < 1u)
                {
                    throw new ApplicationServerException("No magnification found.");
                }

                // The projection index is used directly as the dictionary key.
                MagnificationData result = CreateMagnificationData(Magnifications[index]);

                return result;
            }
            set
            {
                CheckMagnificationPreconditions();

                // Takes the first entry whose nominal value matches within tolerance and whose
                // lens mode matches, so data from AvailableValues finds its entry again.
                IMagnification desiredMagnification = Magnifications.Values
                    .FirstOrDefault(x => x.NominalMagnification.EqualsWithTolerance(value.Nominal) &&
                                        x.ObjectiveLensMode == EnumConverter.ToObjectiveLensMode(value.ObjectiveLensMode));

                if (desiredMagnification == null)
                {
                    throw new ApplicationServerException("Magnification not set. Use only magnifications obtained from AvailableValues property.");
                }

                try
                {
                    Projection.MagnificationIndex = desiredMagnification.Index;
                }
                catch (Exception ex)
                {
                    // The HRESULT decides the message. 0x80004005 gets a hint about the optical
                    // mode and any other code gets a generic message. Both messages keep the
                    // original exception as the inner exception.
                    uint hresult = ex.GetHResult();

                    if (hresult == 0x80004005u)
                    {
                        throw new ApplicationServerException("Failed to set desired magnification. You are probably using wrong optical mode.", ex);
                    }

                    throw new ApplicationServerException("Failed to set desired magnification.", ex);
                }
            }
        }

        public MagnificationData Increase(int steps)
        {
            CheckMagnificationPreconditions();

            // Together with minIndex, this count defines the valid index range, from minIndex to
            // minIndex + maxCount - 1.
            uint maxCount = (uint)Magnifications.Count;

            if (maxCount == 0u)
            {
                throw new ApplicationServerException("There are currently no valid magnifications.");
            }

            // Indices are not assumed to start at 1, so the lowest existing index becomes the
            // lower bound.
            uint minIndex = Magnifications.Values.Min(mag => mag.Index);

            Projection.MagnificationIndex = CalculateIndex(minIndex, Projection.MagnificationIndex, maxCount, steps);
            return Value;
        }

        /// <summary>
        /// In C#, uint plus int yields long, so a negative step cannot wrap before clamping. For
        /// example, start 1, max 5, current 2 and steps -4 give -2, which becomes 1. Start 3, max 5
        /// (range 3 to 7), current 6 and steps 3 give 9, which becomes 7.
        /// </summary>
        private uint CalculateIndex(uint startIndex, uint currentIndex, uint maxIndex, int steps)
        {
            long desiredIndex = currentIndex + steps;

            if (desiredIndex < startIndex)
            {
                desiredIndex = startIndex;
            }
            else if (desiredIndex > maxIndex + (startIndex - 1u))
            {
                desiredIndex = maxIndex + (startIndex - 1u);
            }

            return (uint)desiredIndex;
        }

        private bool IsInImaging()
        {
            // Shared by AvailableValues and the precondition check, so both use the same test for
            // imaging mode.
            return Projection.Mode == ProjectionMode.Imaging;
        }

        private void CheckMagnificationPreconditions()
        {
            if (!IsInImaging())
            {
                throw new ApplicationServerException("Magnification is only available in imaging mode.");
            }
        }
    }
}
