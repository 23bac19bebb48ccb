/*
 * Reads and changes the projection system's camera length, which is only available in diffraction
 * mode. Entries come from Projection.CameraLengthsFull and become CameraLengthData carrying a
 * label and an objective lens mode. The current selection is an integer index on the projection,
 * treated as 1-based. Value, its setter and Increase all check the mode first, and Increase
 * returns the resulting Value after moving the index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.TemCommon.Tools;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class CameraLengthImplementation : ImplementationBase, ICameraLengthImplementation
    {
        private IProjection Projection => ServerContext.MicroscopeOmp.Column.Optics.Projection;

        /// <summary>
        /// Unlike Value and Increase, this list does not check the projection mode.
        /// </summary>
        public List<CameraLengthData> AvailableValues =>
            Projection.CameraLengthsFull
            .Select(CreateCameraLengthData)
            .ToList();

        private CameraLengthData CreateCameraLengthData(ICameraLength ompCameraLength)
        {
            return new CameraLengthData(
                ompCameraLength.NominalCameraLength,
                ompCameraLength.CalibratedCameraLength,
                ompCameraLength.DiffractionPatternRotation,
                Servers.Implementation.Optics.CameraLengthLabelConverter.GetCameraLengthLabel(ompCameraLength),
                EnumConverter.FromObjectiveLensMode(ompCameraLength.ObjectiveLensMode)
            );
        }

        public CameraLengthData Value
        {
            get
            {
                CheckCameraLengthPreconditions();

                // An index below 1 is taken to mean nothing is selected.
                int index = Projection.CameraLengthIndex;

                if (index < 1)
                {
                    throw new ApplicationServerException("No camera length found.");
                }

                // The selected entry is found by its own Index field, not by its position in the
                // list.
                ICameraLength ompCameraLength = Projection.CameraLengthsFull.FirstOrDefault(x => x.Index == (uint)index);

                if (ompCameraLength == null)
                {
                    throw new ApplicationServerException("Could not get selected camera length.");
                }

                return CreateCameraLengthData(ompCameraLength);
            }
            set
            {
                CheckCameraLengthPreconditions();

                // Takes the first entry whose nominal length matches within tolerance and whose
                // lens mode matches. Data obtained from AvailableValues finds its entry again,
                // while an arbitrary nominal value may match nothing and throw.
                ICameraLength ompCameraLength = Projection.CameraLengthsFull
                    .FirstOrDefault(x => x.NominalCameraLength.EqualsWithTolerance(value.Nominal) && 
                        x.ObjectiveLensMode == EnumConverter.ToObjectiveLensMode(value.ObjectiveLensMode));

                if(ompCameraLength == null)
                {
                    throw new ApplicationServerException("Camera length not set. Use only camera lengths obtained from AvailableValues property.");
                }

                Projection.CameraLengthIndex = (int)ompCameraLength.Index;
            }
        }

        public CameraLengthData Increase(int steps)
        {
            CheckCameraLengthPreconditions();

            // The entry count is used as the highest allowed index.
            int maxIndex = Projection.CameraLengthsFull.Count;

            if (maxIndex == 0)
            {
                throw new ApplicationServerException("There are currently no valid camera lengths.");
            }

            // The clamped index is written before Value is read, so the returned data describes
            // the new selection.
            Projection.CameraLengthIndex = CalculateIndex(Projection.CameraLengthIndex, maxIndex, steps);
            
            return Value;
        }

        /// <summary>
        /// Clamps current plus steps into the range 1 to maxIndex. For example, current 3, steps 4
        /// and maxIndex 5 give 7, which becomes 5. Current 2 with steps -5 gives -3, which becomes
        /// 1.
        /// </summary>
        private int CalculateIndex(int currentIndex, int maxIndex, int steps)
        {
            int desiredIndex = currentIndex + steps;

            if (desiredIndex < 1)
            {
                desiredIndex = 1;
            }
            else if (desiredIndex > maxIndex)
            {
                desiredIndex = maxIndex;
            }

            return desiredIndex;
        }

        private void CheckCameraLengthPreconditions()
        {
            if (Projection.Mode != ProjectionMode.Diffraction)
            {
                throw new ApplicationServerException("Camera length is only available in diffraction mode.");
            }
        }
    }
}
