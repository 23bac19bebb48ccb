/*
 * Carries the options for moving to a picked image pixel: image size, fixed readout area, method
 * name and a safe-stage-move switch. All four are nullable or reference typed, start as null in
 * the default constructor and are registered with a true flag. Each property reads or writes its
 * slot in StructureBase through the MoveToPixelSettingsMembers index, and each Has method forwards
 * to HasItem for the same index.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class MoveToPixelSettings : StructureBase
    {
        public MoveToPixelSettings()
            : base("MoveToPixelSettings")
        {
            // Nothing gets a default value here; every slot begins as null, unlike the structures
            // that seed 0 or 0.0.
            InitItem((int)MoveToPixelSettingsMembers.ImageSize, DataType.Int32, null, true);
            InitItem((int)MoveToPixelSettingsMembers.FixedReadoutArea, DataType.String, null, true);
            InitItem((int)MoveToPixelSettingsMembers.Method, DataType.String, null, true);
            InitItem((int)MoveToPixelSettingsMembers.UseSafeStageMoves, DataType.Bool, null, true);
        }

        public MoveToPixelSettings(
            System.Nullable<int> imageSize,
            string fixedReadoutArea,
            string method,
            System.Nullable<bool> useSafeStageMoves
        ) : base("MoveToPixelSettings")
        {
            InitItem((int)MoveToPixelSettingsMembers.ImageSize, DataType.Int32, (object)imageSize, true);
            InitItem((int)MoveToPixelSettingsMembers.FixedReadoutArea, DataType.String, (object)fixedReadoutArea, true);
            InitItem((int)MoveToPixelSettingsMembers.Method, DataType.String, (object)method, true);
            InitItem((int)MoveToPixelSettingsMembers.UseSafeStageMoves, DataType.Bool, (object)useSafeStageMoves, true);
        }

        public bool HasImageSize()
        {
            return HasItem((int)MoveToPixelSettingsMembers.ImageSize);
        }

        /// <summary>
        /// The image size the selected pixels were picked in. If not specified, the current imaging size is used.
        /// </summary>
        /// <value>
        /// The size of the image.
        /// </value>
        public System.Nullable<int> ImageSize
        {
            get
            {
                // Unboxing to int? returns null when the slot holds null, so reading an unset
                // ImageSize yields null rather than throwing.
                return (System.Nullable<int>) GetItem((int)MoveToPixelSettingsMembers.ImageSize);
            }
            set
            {
                SetItem((int)MoveToPixelSettingsMembers.ImageSize, (object) value);
            }
        }

        public bool HasFixedReadoutArea()
        {
            return HasItem((int)MoveToPixelSettingsMembers.FixedReadoutArea);
        }

        public string FixedReadoutArea
        {
            get
            {
                // This is a plain string cast, so a null slot simply gives null.
                return (string) GetItem((int)MoveToPixelSettingsMembers.FixedReadoutArea);
            }
            set
            {
                SetItem((int)MoveToPixelSettingsMembers.FixedReadoutArea, (object) value);
            }
        }

        public bool HasMethod()
        {
            return HasItem((int)MoveToPixelSettingsMembers.Method);
        }

        /// <summary>
        /// Available methods: "Neutral", "Advanced", "Full"
        /// </summary>
        /// <value>
        /// The method.
        /// </value>
        public string Method
        {
            get
            {
                // Method is kept as free text. Nothing here checks it against the names listed in
                // the summary, so any string is stored and returned as given.
                return (string) GetItem((int)MoveToPixelSettingsMembers.Method);
            }
            set
            {
                SetItem((int)MoveToPixelSettingsMembers.Method, (object) value);
            }
        }

        public bool HasUseSafeStageMoves()
        {
            return HasItem((int)MoveToPixelSettingsMembers.UseSafeStageMoves);
        }

        /// <summary>
        /// Gets a value indicating whether to use safe stage moves which only move shift and range would allow.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use safe stage moves]; otherwise, <c>false</c>.
        /// </value>
        public System.Nullable<bool> UseSafeStageMoves
        {
            get
            {
                // Three states reach callers: true, false, and null when the value was never set
                // or was set to null.
                return (System.Nullable<bool>) GetItem((int)MoveToPixelSettingsMembers.UseSafeStageMoves);
            }
            set
            {
                SetItem((int)MoveToPixelSettingsMembers.UseSafeStageMoves, (object) value);
            }
        }
    }
}
