/*
 * Holds the inputs for an automatic coma correction run: the camera detector to use and thirteen
 * optional values covering image size, exposure, an iteration limit, six maximum-error and
 * anisotropy limits, tile size and three switches. Every value lives in a StructureBase slot keyed
 * by a RunAutoComaCorrectionSettingsMembers value. Each constructor registers all fourteen slots
 * with InitItem, the properties cast slot contents back to their types, and each Has method
 * forwards to HasItem. Only CameraDetector is registered with a false flag; all the others pass
 * true and are declared Nullable.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class RunAutoComaCorrectionSettings : StructureBase
    {
        public RunAutoComaCorrectionSettings()
            : base("RunAutoComaCorrectionSettings")
        {
            // No slot gets a default value: CameraDetector and all thirteen nullable members start
            // as null.
            InitItem((int)RunAutoComaCorrectionSettingsMembers.CameraDetector, DataType.String, null, false);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.Size, DataType.Int32, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.ExposureTime, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumIterations, DataType.Int32, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingComaError, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingDefocusError, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingAstigmatism, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAnisotropy, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAstigmatismFitError, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumDefocusFitError, DataType.Double, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.TileSize, DataType.Int32, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.IsThonRingMaskImageCrossedOutWhenFittingFails, DataType.Bool, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.AdjustFocus, DataType.Bool, null, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.CorrectAstigmatism, DataType.Bool, null, true);
        }

        public RunAutoComaCorrectionSettings(
            System.String cameraDetector,
            System.Nullable<System.Int32> size,
            System.Nullable<System.Double> exposureTime,
            System.Nullable<System.Int32> maximumIterations,
            System.Nullable<System.Double> maximumRemainingComaError,
            System.Nullable<System.Double> maximumRemainingDefocusError,
            System.Nullable<System.Double> maximumRemainingAstigmatism,
            System.Nullable<System.Double> maximumAnisotropy,
            System.Nullable<System.Double> maximumAstigmatismFitError,
            System.Nullable<System.Double> maximumDefocusFitError,
            System.Nullable<System.Int32> tileSize,
            System.Nullable<System.Boolean> isThonRingMaskImageCrossedOutWhenFittingFails,
            System.Nullable<System.Boolean> adjustFocus,
            System.Nullable<System.Boolean> correctAstigmatism
        ) : base("RunAutoComaCorrectionSettings")
        {
            // CameraDetector is stored as given, null included, even though its flag is false.
            // Nothing here rejects a null or unknown detector name.
            InitItem((int)RunAutoComaCorrectionSettingsMembers.CameraDetector, DataType.String, (object)cameraDetector, false);
            // Each Nullable argument is boxed on the way in. A missing value becomes a null
            // reference, and a present one becomes a boxed Int32, Double or Boolean matching the
            // DataType passed alongside it.
            InitItem((int)RunAutoComaCorrectionSettingsMembers.Size, DataType.Int32, (object)size, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.ExposureTime, DataType.Double, (object)exposureTime, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumIterations, DataType.Int32, (object)maximumIterations, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingComaError, DataType.Double, (object)maximumRemainingComaError, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingDefocusError, DataType.Double, (object)maximumRemainingDefocusError, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingAstigmatism, DataType.Double, (object)maximumRemainingAstigmatism, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAnisotropy, DataType.Double, (object)maximumAnisotropy, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAstigmatismFitError, DataType.Double, (object)maximumAstigmatismFitError, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.MaximumDefocusFitError, DataType.Double, (object)maximumDefocusFitError, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.TileSize, DataType.Int32, (object)tileSize, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.IsThonRingMaskImageCrossedOutWhenFittingFails, DataType.Bool, (object)isThonRingMaskImageCrossedOutWhenFittingFails, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.AdjustFocus, DataType.Bool, (object)adjustFocus, true);
            InitItem((int)RunAutoComaCorrectionSettingsMembers.CorrectAstigmatism, DataType.Bool, (object)correctAstigmatism, true);
        }

        /// <summary>
        /// HasCameraDetector forwards to HasItem for the CameraDetector index; StructureBase
        /// decides what counts as present.
        /// </summary>
        public bool HasCameraDetector()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.CameraDetector);
        }

        public System.String CameraDetector
        {
            get
            {
                // A null slot comes back as a null string; the cast only fails if the slot holds
                // something other than a string.
                return (System.String) GetItem((int)RunAutoComaCorrectionSettingsMembers.CameraDetector);
            }
            set
            {
                SetItem((int) RunAutoComaCorrectionSettingsMembers.CameraDetector, value);
            }
        }

        public bool HasSize()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.Size);
        }

        public System.Nullable<System.Int32> Size
        {
            get
            {
                // The cast to int? requires the slot to hold null or a boxed int, which is why
                // InitItem declares this slot as DataType.Int32. Changing one without the other
                // makes the cast throw InvalidCastException.
                return (System.Nullable<System.Int32>) GetItem((int)RunAutoComaCorrectionSettingsMembers.Size);
            }
            set
            {
                // value is converted to object implicitly here, with the same effect as the
                // explicit (object) casts in the other structures. Size = null stores a null
                // reference, and Size = 1024 stores a boxed int that the getter's cast returns as
                // 1024.
                SetItem((int)RunAutoComaCorrectionSettingsMembers.Size, value);
            }
        }

        public bool HasExposureTime()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.ExposureTime);
        }

        public System.Nullable<System.Double> ExposureTime
        {
            get
            {
                // ExposureTime is nullable here, unlike the plain double ExposureTime in
                // CameraAcquisitionSettings, so an unset value reads as null instead of 0.0.
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.ExposureTime);
            }
            set
            {
                // Setting ExposureTime = null writes a null reference back into the slot, so a
                // later read returns null again.
                SetItem((int)RunAutoComaCorrectionSettingsMembers.ExposureTime, value);
            }
        }

        public bool HasMaximumIterations()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumIterations);
        }

        public System.Nullable<System.Int32> MaximumIterations
        {
            get
            {
                // MaximumIterations is stored unchecked: zero or a negative count is kept as given
                // and read back unchanged.
                return (System.Nullable<System.Int32>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumIterations);
            }
            set
            {
                // Assigning 0 here stores a boxed 0, not null, so HasMaximumIterations and the
                // getter see a real value.
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumIterations, value);
            }
        }

        public bool HasMaximumRemainingComaError()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingComaError);
        }

        public System.Nullable<System.Double> MaximumRemainingComaError
        {
            get
            {
                // The six maximum-limit doubles from here on all use the same slot pattern. Each
                // reads null when unset, so callers can tell an absent limit from a limit of 0.0.
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingComaError);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingComaError, value);
            }
        }

        public bool HasMaximumRemainingDefocusError()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingDefocusError);
        }

        public System.Nullable<System.Double> MaximumRemainingDefocusError
        {
            get
            {
                // HasMaximumRemainingDefocusError and this getter use the same enum index. A
                // mismatched index between a Has method and its property would report on one slot
                // while reading another.
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingDefocusError);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingDefocusError, value);
            }
        }

        public bool HasMaximumRemainingAstigmatism()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingAstigmatism);
        }

        public System.Nullable<System.Double> MaximumRemainingAstigmatism
        {
            get
            {
                // This input is separate from the Astigmatism value in
                // RunAutoComaCorrectionResults; nothing here copies between the two structures.
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingAstigmatism);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumRemainingAstigmatism, value);
            }
        }

        public bool HasMaximumAnisotropy()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAnisotropy);
        }

        public System.Nullable<System.Double> MaximumAnisotropy
        {
            get
            {
                // Any double, including NaN or infinity, passes through this slot unchanged.
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAnisotropy);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAnisotropy, value);
            }
        }

        public bool HasMaximumAstigmatismFitError()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAstigmatismFitError);
        }

        public System.Nullable<System.Double> MaximumAstigmatismFitError
        {
            get
            {
                // The fit-error limits are plain nullable doubles with no unit conversion in this
                // class, so the number set is the number read.
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAstigmatismFitError);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumAstigmatismFitError, value);
            }
        }

        public bool HasMaximumDefocusFitError()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.MaximumDefocusFitError);
        }

        public System.Nullable<System.Double> MaximumDefocusFitError
        {
            get
            {
                return (System.Nullable<System.Double>) GetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumDefocusFitError);
            }
            set
            {
                // Clearing MaximumDefocusFitError with null and leaving it at its constructed null
                // read back the same through this getter.
                SetItem((int)RunAutoComaCorrectionSettingsMembers.MaximumDefocusFitError, value);
            }
        }

        public bool HasTileSize()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.TileSize);
        }

        public System.Nullable<System.Int32> TileSize
        {
            get
            {
                // TileSize is an Int32 slot like Size and MaximumIterations; a value such as 256
                // is boxed on set and unboxed to 256 here.
                return (System.Nullable<System.Int32>) GetItem((int)RunAutoComaCorrectionSettingsMembers.TileSize);
            }
            set
            {
                // Assigning TileSize does not touch Size; the two int slots are unrelated in this
                // class.
                SetItem((int)RunAutoComaCorrectionSettingsMembers.TileSize, value);
            }
        }

        public bool HasIsThonRingMaskImageCrossedOutWhenFittingFails()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.IsThonRingMaskImageCrossedOutWhenFittingFails);
        }

        public System.Nullable<System.Boolean> IsThonRingMaskImageCrossedOutWhenFittingFails
        {
            get
            {
                // The three nullable booleans each have three states: true, false, or null when
                // not set.
                return (System.Nullable<System.Boolean>) GetItem((int)RunAutoComaCorrectionSettingsMembers.IsThonRingMaskImageCrossedOutWhenFittingFails);
            }
            set
            {
                // A false assigned here is stored and read back as false, distinct from the null
                // of an unset value.
                SetItem((int)RunAutoComaCorrectionSettingsMembers.IsThonRingMaskImageCrossedOutWhenFittingFails, value);
            }
        }

        public bool HasAdjustFocus()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.AdjustFocus);
        }

        public System.Nullable<System.Boolean> AdjustFocus
        {
            get
            {
                // AdjustFocus and CorrectAstigmatism are independent slots; setting one does not
                // change the other or any limit above.
                return (System.Nullable<System.Boolean>) GetItem((int)RunAutoComaCorrectionSettingsMembers.AdjustFocus);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.AdjustFocus, value);
            }
        }

        public bool HasCorrectAstigmatism()
        {
            return HasItem((int)RunAutoComaCorrectionSettingsMembers.CorrectAstigmatism);
        }

        public System.Nullable<System.Boolean> CorrectAstigmatism
        {
            get
            {
                // This is the last slot. The constructors register it after AdjustFocus, but reads
                // and writes go by its enum index, not by that order.
                return (System.Nullable<System.Boolean>) GetItem((int)RunAutoComaCorrectionSettingsMembers.CorrectAstigmatism);
            }
            set
            {
                SetItem((int)RunAutoComaCorrectionSettingsMembers.CorrectAstigmatism, value);
            }
        }
    }
}
