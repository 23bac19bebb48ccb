/*
 * Builds two static tables once per process, one of magnifications and one of camera lengths,
 * grouped by objective lens mode with indices counted across all modes in the order of adding. The
 * per-mode getters filter these shared tables by mode. The index setters look an entry up by its
 * index, keep that index and copy the entry's value into Magnification or CameraLengthValue.
 * MagnificationIndex reads back through the current magnification value, so it follows a
 * magnification set directly, while CameraLengthIndex returns the stored index as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Magnification and camera length tables of the offline instrument. Indices run on across the
    /// objective lens modes, so an index names one entry; selecting it sets the magnification or
    /// camera length to the entry's value.
    /// </summary>
    internal partial class OfflineOptics
    {
        private static readonly List<MagnificationEntry> Magnifications = CreateMagnifications();
        private static readonly List<CameraLength> CameraLengths = CreateCameraLengths();
        /// <summary>
        /// Null until an index is set; when several entries share a value, the getter prefers the
        /// chosen one.
        /// </summary>
        private uint? _magnificationIndex;
        /// <summary>
        /// Reads -1 until an index is set, and CameraLengthValue reads 0 until then.
        /// </summary>
        private int _cameraLengthIndex = -1;

        public IReadOnlyDictionary<uint, IMagnification> GetTemMagnificationsFull(ObjectiveLensMode objectiveLensMode)
        {
            CheckIfDisposed();
            // The keys are the global indices, so high magnification gives keys 8 to 14, and a
            // mode with no entries gives an empty dictionary.
            return Magnifications.Where(m => m.ObjectiveLensMode == objectiveLensMode).ToDictionary(m => m.Index, m => (IMagnification)m);
        }

        public IList<ICameraLength> GetCameraLengthsFull(ObjectiveLensMode objectiveLensMode)
        {
            CheckIfDisposed();
            // Returns a new list on each call; Lorentz, for example, gives the entries with
            // indices 7 and 8.
            return CameraLengths.Where(c => c.ObjectiveLensMode == objectiveLensMode).Cast<ICameraLength>().ToList();
        }

        /// <summary>
        /// Reads the entry last set, or, when the magnification was set directly, the first entry showing it.
        /// </summary>
        public uint MagnificationIndex
        {
            get
            {
                CheckIfDisposed();
                // With the default 50000 and no index set, the first lookup fails and the second
                // returns index 10. After index 18 is set (also 50000, in Lorentz) the first
                // lookup returns 18. Matching uses exact double equality.
                var current = Magnifications.FirstOrDefault(m => m.Index == _magnificationIndex && m.DisplayValue == _magnification)
                    ?? Magnifications.FirstOrDefault(m => m.DisplayValue == _magnification)
                    ?? throw new InvalidOperationException("The magnification is not in the magnification tables.");
                return current.Index;
            }
            set
            {
                CheckIfDisposed();
                var magnification = Magnifications.FirstOrDefault(m => m.Index == value)
                    ?? throw new ArgumentOutOfRangeException(nameof(value), value, "No magnification has this index.");
                // The index is stored before Magnification is set so that the getter finds this
                // exact entry; the Magnification setter itself never changes the index.
                _magnificationIndex = value;
                Magnification = magnification.DisplayValue;
            }
        }

        /// <summary>
        /// Nominal camera length of the selected entry in m.
        /// </summary>
        public double CameraLengthValue { get; private set; }

        public int CameraLengthIndex
        {
            get
            {
                CheckIfDisposed();
                return _cameraLengthIndex;
            }
            set
            {
                CheckIfDisposed();
                // The lookup runs over all modes, not only the current one, so any index from 0 to
                // 8 is accepted and anything else throws.
                var cameraLength = CameraLengths.FirstOrDefault(c => c.Index == value)
                    ?? throw new ArgumentOutOfRangeException(nameof(value), value, "No camera length has this index.");
                _cameraLengthIndex = value;
                CameraLengthValue = cameraLength.NominalCameraLength;
            }
        }

        private static List<MagnificationEntry> CreateMagnifications()
        {
            var list = new List<MagnificationEntry>();
            void Add(ObjectiveLensMode mode, OpticalSubMode subMode, params double[] values)
            {
                foreach (var value in values)
                    list.Add(new MagnificationEntry((uint)list.Count, mode, subMode, value));
            }
            Add(ObjectiveLensMode.LowMagnification, OpticalSubMode.Lowmag, 25, 50, 100, 250, 500, 1000, 2500, 5000);
            Add(ObjectiveLensMode.HighMagnification, OpticalSubMode.MagnifiedDiffraction, 10000, 25000, 50000, 100000, 250000, 500000, 1000000);
            // The Lorentz values 1000, 5000, 10000 and 50000 also occur at indices 5, 7, 8 and 10,
            // so only the stored index tells such entries apart.
            Add(ObjectiveLensMode.Lorentz, OpticalSubMode.Lowmag, 1000, 5000, 10000, 50000);
            return list;
        }

        private static List<CameraLength> CreateCameraLengths()
        {
            var list = new List<CameraLength>();
            void Add(ObjectiveLensMode mode, params double[] values)
            {
                foreach (var value in values)
                    list.Add(new CameraLength { Index = (uint)list.Count, ObjectiveLensMode = mode, NominalCameraLength = value, DisplayValue = value });
            }
            Add(ObjectiveLensMode.LowMagnification, 2.0, 5.0, 10.0);
            Add(ObjectiveLensMode.HighMagnification, 0.1, 0.25, 0.5, 1.0);
            Add(ObjectiveLensMode.Lorentz, 1.0, 2.0);
            return list;
        }

        /// <summary>
        /// An immutable table entry: the nominal magnification is the display value and the image
        /// rotation is 0.
        /// </summary>
        private class MagnificationEntry : IMagnification
        {
            public MagnificationEntry(uint index, ObjectiveLensMode objectiveLensMode, OpticalSubMode opticalSubMode, double displayValue)
            {
                Index = index;
                ObjectiveLensMode = objectiveLensMode;
                OpticalSubMode = opticalSubMode;
                DisplayValue = displayValue;
            }

            public uint Index { get; }

            public ObjectiveLensMode ObjectiveLensMode { get; }

            public OpticalSubMode OpticalSubMode { get; }

            public double DisplayValue { get; }

            public double NominalMagnification => DisplayValue;

            /// <summary>
            /// The offline magnifications are not calibrated, so the calibrated value is the nominal one.
            /// </summary>
            public double CalibratedMagnification => DisplayValue;

            public double ImageRotation => 0;
        }
    }

    internal partial class OfflineColumn
    {
        /// <summary>
        /// The offline instrument has no XL mode.
        /// </summary>
        public bool IsXLModeAvailable => false;
    }
}
