/*
 * Declares opaque, fixed-size value types marked with NativeCppClass, plus the .NET-facing
 * interfaces and enums used to work with EMD files. Each native struct reserves a block of the
 * size its StructLayout gives, so managed code can hold it by value or point to it without seeing
 * its members. In the Rendario.EmdFileStorageNet namespace, a file object creates SI features and
 * spectrum profile features. Those features expose output objects, and each output hands out a
 * proxy. The proxies read and write image frames, spectra, spectrum images, profiles and raw
 * spectrum streams, each paired with MetadataQuantified. ColorMixElementalSelectionNet links the
 * managed side to a native selection through a raw pointer.
 */
namespace Rendario.ae.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// StructLayout Size 8 with one 8-byte long makes the managed size exactly 8 bytes, so the
    /// field fills the whole block.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAe
    {
        /// <summary>
        /// The field is private and nothing here reads it. It gives the struct its size and 8-byte
        /// alignment, and changing its type or adding fields would change the layout native code
        /// expects.
        /// </summary>
        private long nativeData;
    }
}

namespace Rendario.af.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Same 8-byte layout as the other records of this group: one long field, no padding beyond it.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAf
    {
        private long nativeData;
    }
}

namespace Rendario.ag.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Size and field match exactly at 8 bytes, so Marshal.SizeOf and sizeof both give 8.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAg
    {
        private long nativeData;
    }
}

namespace Rendario.ah.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Another 8-byte opaque record. Keep Size and the single long in step, or the block no longer
    /// matches the native layout.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAh
    {
        private long nativeData;
    }
}

namespace Rendario.ai.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAi
    {
        private long nativeData;
    }
}

namespace Rendario.aj.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Copying this struct by value copies all 8 bytes, since the one field is the whole block.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAj
    {
        private long nativeData;
    }
}

namespace Rendario.ak.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAk
    {
        private long nativeData;
    }
}

namespace Rendario.al.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Same 8-byte shape. No managed code can inspect the contents because the only field is
    /// private.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAl
    {
        private long nativeData;
    }
}

namespace Rendario.am.__l2
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Last of the 8-byte records in separate namespaces; the layout rules stated above apply
    /// unchanged.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct NativeRecordAm
    {
        private long nativeData;
    }
}

namespace Rendario.EmdFileStorage
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Size 0x30 reserves 48 bytes, but the declared double covers only the first 8. The other 40
    /// bytes exist only because of the Size value, so lowering Size would let native writes run
    /// past the managed block.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x30)]
    internal struct Angle
    {
        private double nativeData;
    }

    /// <summary>
    /// 0x38 gives 56 bytes; the long field sets 8-byte alignment and the Size attribute supplies
    /// the rest.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x38)]
    internal struct AngleShape
    {
        private long nativeData;
    }

    /// <summary>
    /// 0x20 is 32 bytes, room for four doubles, though only the first is declared.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x20)]
    internal struct Annular
    {
        private double nativeData;
    }

    /// <summary>
    /// 0x28 is 40 bytes, the same size ArrowShape states in decimal as 40.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x28)]
    internal struct AnnularShape
    {
        private long nativeData;
    }

    /// <summary>
    /// Size=40 is decimal, equal to 0x28; mixing bases across these declarations makes equal sizes
    /// easy to miss.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=40)]
    internal struct ArrowShape
    {
        private long nativeData;
    }

    /// <summary>
    /// 0x10 reserves 16 bytes, two doubles' worth, with only the first declared.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct BackgroundWindow
    {
        private double nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x20)]
    internal struct Edge
    {
        private double nativeData;
    }

    /// <summary>
    /// 48-byte block (0x30) aligned to 8 by its long field.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x30)]
    internal struct EelsSynchronousMetadata
    {
        private long nativeData;
    }

    /// <summary>
    /// Declared with a long field and 32 bytes, unlike Annular and Edge, which use a double at the
    /// same size. This only changes alignment kind, not size.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x20)]
    internal struct Ellipse
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=40)]
    internal struct EllipseShape
    {
        private long nativeData;
    }

    /// <summary>
    /// 16 bytes, two longs' worth.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct FftSettings
    {
        private long nativeData;
    }

    /// <summary>
    /// Despite the leading I, this and the following I-named types are structs, not interfaces.
    /// Each is 8 bytes, exactly one long, so it cannot be implemented or cast to like a .NET
    /// interface.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IColorMix
    {
        private long nativeData;
    }

    /// <summary>
    /// Public, so it can appear in public signatures. ColorMixElementalSelectionNet points to this
    /// type through m_ptr.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IColorMixElementalImageSelection
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IColorMixSelection
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IColorMixStemImageSelection
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IDisplaySettings
    {
        private long nativeData;
    }

    /// <summary>
    /// Internal 8-byte block; the .NET-facing IEmdFileNet interface is a separate type with no link
    /// to it in this file.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IEmdFile
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IFeature
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IImageDisplaySettings
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IImageOutput
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IImageSeriesProxy
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IPlotDisplay
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IPlotDisplaySettings
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct IQuantificationSettings
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISIFeature
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumImageOutput
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumImageProxy
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumOutput
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumProfileFeature
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumProfileOutput
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumProfileProxy
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumProxy
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumStreamOutput
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct ISpectrumStreamProxy
    {
        private long nativeData;
    }

    /// <summary>
    /// 8 bytes, one long.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IStemDetectorInfo
    {
        private long nativeData;
    }

    /// <summary>
    /// Attribute order on the declaration does not matter; this is laid out like the other 8-byte
    /// structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct IStemDetectorSource
    {
        private long nativeData;
    }

    /// <summary>
    /// 16 bytes, the same size as PlotDisplayPan, PlotZoom, Point, Range and Size.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct ImageDisplayPan
    {
        private double nativeData;
    }

    /// <summary>
    /// Public and 32 bytes (0x20), four longs' worth with one declared.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x20)]
    public struct ImageWrapper
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=40)]
    internal struct LineDistanceShape
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x30)]
    internal struct LineScanDefinition
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=40)]
    internal struct LineShape
    {
        private long nativeData;
    }

    /// <summary>
    /// Size 4 with one 4-byte int, so the field fills the block exactly; this is the smallest
    /// struct here.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=4)]
    internal struct MaskFilterSettings
    {
        private int nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x30), NativeCppClass]
    internal struct MaskSettings
    {
        private long nativeData;
    }

    /// <summary>
    /// A 24-byte struct (0x18), not a .NET Exception type, so managed code cannot throw or catch
    /// it.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x18)]
    internal struct NewerExperimentVersionException
    {
        private long nativeData;
    }

    /// <summary>
    /// Same 24-byte layout as NewerExperimentVersionException.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x18)]
    internal struct OlderExperimentVersionException
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct PlotDisplayPan
    {
        private double nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct PlotZoom
    {
        private double nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct Point
    {
        private double nativeData;
    }

    /// <summary>
    /// 24 bytes with 8-byte alignment.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x18)]
    internal struct Polygon
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x20)]
    internal struct PolygonShape
    {
        private long nativeData;
    }

    /// <summary>
    /// 16 bytes. This Range is distinct from System.Range, so code using both needs the namespace
    /// to choose.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct Range
    {
        private double nativeData;
    }

    /// <summary>
    /// 16 bytes, versus the 8-byte ScanDefinition below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct RasterScanDefinition
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=40)]
    internal struct Rectangle
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x30), NativeCppClass]
    internal struct RectangleShape
    {
        private long nativeData;
    }

    /// <summary>
    /// 8 bytes, one long, no spare space.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct ScanDefinition
    {
        private long nativeData;
    }

    /// <summary>
    /// Size 8 with a 4-byte int, so the first 4 bytes are declared and the last 4 are reserved only
    /// by Size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct ScanSize
    {
        private int nativeData;
    }

    /// <summary>
    /// Same int-plus-padding layout as ScanSize: 8 bytes total, 4 declared.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct SegmentSettings
    {
        private int nativeData;
    }

    /// <summary>
    /// 16 bytes. Inside this namespace the name Size shadows System.Drawing.Size for code that
    /// imports it.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct Size
    {
        private double nativeData;
    }

    /// <summary>
    /// Public 24-byte block; ISpectrumAcquisitionSettingsNet.NativePtr returns a pointer to this
    /// type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
    public struct SpectrumAcquisitionSettings
    {
        private long nativeData;
    }

    /// <summary>
    /// 16 bytes, versus 24 for SpectrumWrapper.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    public struct SpectrumProfileWrapper
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
    public struct SpectrumWrapper
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x20)]
    internal struct StemDetector
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x20)]
    internal struct StemScanArea
    {
        private double nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x38)]
    internal struct SynchronousMetadata
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x30)]
    internal struct TextShape
    {
        private long nativeData;
    }

    /// <summary>
    /// 8 bytes with a 4-byte int, the same layout as ScanSize and SegmentSettings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct XRayTransition
    {
        private int nativeData;
    }
}

namespace Rendario.EmdFileStorageNet
{
    using EmdFileStorage;
    using Rendario.Common.Metadata;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;

    public partial class ColorMixElementalSelectionNet : IColorMixElementalSelectionNet
    {
        /// <summary>
        /// A raw unmanaged pointer the garbage collector does not track. The memory it names must
        /// stay valid for as long as this object uses it.
        /// </summary>
        unsafe IColorMixElementalImageSelection* m_ptr;
    }

    /// <summary>
    /// Member order sets the underlying values: Net is 0 and Ft1 to Ft6 are 1 to 6.
    /// Reordering changes the numbers that callers and any native mapping receive.
    /// </summary>
    public enum EdsDetectorNet
    {
        Net,
        Ft1,
        Ft2,
        Ft3,
        Ft4,
        Ft5,
        Ft6
    }

    /// <summary>
    /// Adds the element identity (atomic number and name) to the color every colour-mix selection
    /// carries.
    /// </summary>
    public interface IColorMixElementalSelectionNet : IColorMixSelectionNet
    {
        int AtomicNumber { get; }
        string ElementName { get; }
    }

    /// <summary>
    /// Each Add and Get overload pair is keyed the same way: an element by int, or a detector by
    /// one of two detector types. Elemental keys return elemental selections; detector keys return
    /// STEM image selections.
    /// </summary>
    public interface IColorMixNet
    {
        IColorMixElementalSelectionNet AddColorMixSelection(int element);
        IColorMixStemImageSelectionNet AddColorMixSelection(SegmentedStemDetectorNet detector);
        IColorMixStemImageSelectionNet AddColorMixSelection(StemDetectorNet detector);
        IColorMixElementalSelectionNet GetColorMixSelection(int element);
        IColorMixStemImageSelectionNet GetColorMixSelection(SegmentedStemDetectorNet detector);
        IColorMixStemImageSelectionNet GetColorMixSelection(StemDetectorNet detector);
        /// <summary>
        /// Only elemental selections have a bulk getter; STEM image selections are reached one
        /// detector at a time.
        /// </summary>
        IEnumerable<IColorMixElementalSelectionNet> GetElementalColorMixSelections();

        ISpectrumImageOutputNet SpectrumImageOutput { get; }
    }

    public interface IColorMixSelectionNet
    {
        /// <summary>
        /// The property is named IColor and has type IColorNet, so a reference reads as
        /// selection.IColor.
        /// </summary>
        IColorNet IColor { get; set; }
    }

    public interface IColorMixStemImageSelectionNet : IColorMixSelectionNet
    {
        IImageOutputNet ImageOutput { get; }
    }

    /// <summary>
    /// Offers the managed color, a pointer to the native color, and equality against either a
    /// System.Drawing.Color or another IColorNet.
    /// </summary>
    public interface IColorNet
    {
        System.Drawing.Color Color { get; }
        unsafe Rendario.EmdFileStorage.Color* GetNativeColor();
        /// <summary>
        /// MarshalAs U1 marshals the bool as one byte, matching a native one-byte bool rather than
        /// the four-byte default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Equals(System.Drawing.Color color);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Equals(IColorNet color);
    }

    /// <summary>
    /// SI features can be created and listed; spectrum profile features here can only be created.
    /// </summary>
    public interface IEmdFileNet
    {
        ISiFeatureNet CreateSIFeature();
        List<ISiFeatureNet> GetSiFeatures();
        ISpectrumProfileFeatureNet CreateSpectrumProfileFeature();
        void Save();
    }

    public interface IFeatureNet
    {
        List<IImageSeriesProxyNet> ImageSeriesProxies { get; }
    }

    public interface IImageOutputNet
    {
        IImageSeriesProxyNet ImageSeriesProxy { get; }
    }

    /// <summary>
    /// Frames are written either appended in turn or with an explicit frame number, and read either
    /// by index or by nearest frame number.
    /// </summary>
    public interface IImageSeriesProxyNet
    {
        void AppendFrame(ImageWrapperNet image, MetadataQuantified metadata);
        void AppendFrame(uint frameNumber, ImageWrapperNet image, MetadataQuantified metadata);
        /// <summary>
        /// Metadata is passed by ref so the reader can replace the caller's value with what it
        /// reads.
        /// </summary>
        void ReadFrame(ImageWrapperNet image, ref MetadataQuantified metadata, uint frameIndex);
        /// <summary>
        /// Returns a uint; since a frame number is requested and only the nearest is promised, the
        /// result can differ from the number asked for.
        /// </summary>
        uint ReadNearestFrame(ImageWrapperNet image, ref MetadataQuantified metadata, uint frameNumber);

        int Width { get; }
        int Height { get; }
        ImagePixelFormatNet PixelFormat { get; }
        uint FrameCount { get; }
        /// <summary>
        /// The getter's return is marshalled as a one-byte bool, as on IColorNet.Equals.
        /// </summary>
        bool HasData { [return: MarshalAs(UnmanagedType.U1)] get; }
        /// <summary>
        /// Returns ulong while Width and Height are int, so size arithmetic from those ints should
        /// widen before multiplying.
        /// </summary>
        ulong GetImageSize();
    }

    public interface IPlotDisplayNet
    {
        IPlotDisplaySettingsNet DisplaySettings { get; }
    }

    public interface IPlotDisplaySettingsNet
    {
        string Id { get; set; }
        string Label { get; set; }
    }

    public interface IQuantificationSettingsNet
    {
        /// <summary>
        /// Takes a List&lt;int&gt; of selected element keys, matching the int element keys used by
        /// IColorMixNet.
        /// </summary>
        void SetElementSelection(List<int> selection);
    }

    /// <summary>
    /// Gives a colour mix and, per EdsDetectorNet value, a spectrum output and a spectrum stream
    /// output.
    /// </summary>
    public interface ISiFeatureNet
    {
        IColorMixNet ColorMix { get; }
        void CreateEds();
        void CreateStem();
        ISpectrumOutputNet GetSpectrumOutput(EdsDetectorNet detector);
        ISpectrumStreamOutputNet GetSpectrumStreamOutput(EdsDetectorNet detector);
    }

    public interface ISpectrumAcquisitionSettingsNet
    {
        int BinCount { get; set; }

        /// <summary>
        /// Exposes the native SpectrumAcquisitionSettings block directly; callers need an unsafe
        /// context to use it.
        /// </summary>
        unsafe EmdFileStorage.SpectrumAcquisitionSettings* NativePtr { get; }
    }

    public interface ISpectrumImageOutputNet
    {
        ISpectrumImageProxyNet SpectrumImageProxy { get; }
    }

    public interface ISpectrumImageProxyNet
    {
        /// <summary>
        /// Data goes in and out as byte[] with no element type, so the caller must know the
        /// encoding.
        /// </summary>
        void Write(byte[] data, MetadataQuantified metadata);
        void Read(byte[] data, ref MetadataQuantified metadata);

        /// <summary>
        /// GetSize returns uint while EndFramePosition is ulong, so mixing the two needs an
        /// explicit conversion.
        /// </summary>
        uint GetSize();
        void WriteSpectrumAcquisitionSettings(ISpectrumAcquisitionSettingsNet spectrumSettings);
        ISpectrumAcquisitionSettingsNet ReadSpectrumAcquisitionSettings();

        bool HasSpectrumAcquisitionSettings { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Settable, so the recorded end position can be moved by callers.
        /// </summary>
        ulong EndFramePosition { get; set; }
    }

    public interface ISpectrumOutputNet
    {
        ISpectrumProxyNet SpectrumProxy { get; }
    }

    public interface ISpectrumProfileFeatureNet
    {
        /// <summary>
        /// Each selected element is added with its own color; ClearSelectedElements removes them
        /// all.
        /// </summary>
        void AddSelectedElement(int element, IColorNet color);
        void ClearSelectedElements();
        void SetImageQuantificationMode(ImageQuantificationModeNet mode);
        /// <summary>
        /// The start point, end point and width are set as raw doubles rather than Point or Size
        /// structs.
        /// </summary>
        void SetStartPoint(double x, double y);
        void SetEndPoint(double x, double y);
        void SetWidth(double width);

        IQuantificationSettingsNet ImageQuantificationSettings { get; }
        IPlotDisplayNet PlotDisplay { get; }
        ISpectrumProfileOutputNet SpectrumProfileOutput { get; }
    }

    public interface ISpectrumProfileOutputNet
    {
        ISpectrumProfileProxyNet SpectrumProfileProxy { get; }
    }

    public interface ISpectrumProfileProxyNet
    {
        void Write(SpectrumProfileWrapperNet spectrumProfileWrapper, MetadataQuantified metadata);
    }

    public interface ISpectrumProxyNet
    {
        /// <summary>
        /// Read and ReadMetadata are separate calls, while Write takes spectrum and metadata
        /// together.
        /// </summary>
        SpectrumWrapperNet Read();
        MetadataQuantified ReadMetadata();
        void Write(SpectrumWrapperNet spectrum, MetadataQuantified metadata);
    }

    public interface ISpectrumStreamOutputNet
    {
        ISpectrumStreamProxyNet SpectrumStreamProxy { get; }
    }

    public interface ISpectrumStreamProxyNet
    {
        /// <summary>
        /// Data and metadata can be appended separately or together in one call.
        /// </summary>
        void AppendData(byte[] data);
        void AppendMetadata(MetadataQuantified metadata);
        void AppendDataAndMetadata(byte[] data, MetadataQuantified metadata);
        ulong GetStreamSize();
        void ReadFullData(byte[] data);
        void WriteSpectrumAcquisitionSettings(ISpectrumAcquisitionSettingsNet spectrumAcquisitionSettings);
        ISpectrumAcquisitionSettingsNet ReadSpectrumAcquisitionSettings();
        /// <summary>
        /// Takes height before width, the reverse of the Width, Height order elsewhere; swapping
        /// arguments compiles without error.
        /// </summary>
        void CreateFrameLookupTable(int height, int width);
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasFrameLookupTable();
        /// <summary>
        /// Returns ulong[]; HasFrameLookupTable tells whether a table exists to read.
        /// </summary>
        ulong[] ReadFrameLookupTable();
    }

    /// <summary>
    /// Values by order: Uint16 0, Float32 1, Int16 2, Int32 3, Uint32 4. Reordering changes the
    /// numbers stored or passed on.
    /// </summary>
    public enum ImagePixelFormatNet
    {
        Uint16,
        Float32,
        Int16,
        Int32,
        Uint32
    }

    /// <summary>
    /// Integration is 0 through AtomicFraction 3, set by member order.
    /// </summary>
    public enum ImageQuantificationModeNet
    {
        Integration,
        NetIntensity,
        WeightFraction,
        AtomicFraction
    }

    /// <summary>
    /// Positive is 0 and negative is 1, so default(SegmentPolarityNet) is positive.
    /// </summary>
    public enum SegmentPolarityNet
    {
        SignalPolarityPositive,
        SignalPolarityNegative
    }

    /// <summary>
    /// Unknown is 4, the last value, not 0, so default(SpectrumEncodingNet) is Float32, not
    /// Unknown.
    /// </summary>
    public enum SpectrumEncodingNet
    {
        Float32,
        UInt8,
        UInt16,
        UInt32,
        Unknown
    }

    /// <summary>
    /// The order is significant: HighAngleDarkField is 0 and EELS_REF is 6.
    /// </summary>
    public enum StemDetectorNet
    {
        HighAngleDarkField,
        DarkField4,
        DarkField2,
        BrightField,
        BrightFieldSegmented,
        DarkFieldSegmented,
        EELS_REF
    }
}

namespace Platform.Internal
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Every record in this namespace is 16 bytes (0x10): two longs' worth with one long declared.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBiv
    {
        private long nativeData;
    }

    /// <summary>
    /// Same 16-byte layout; the last 8 bytes come only from Size.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBin
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct InternalRecordBir
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBim
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBis
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBij
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct InternalRecordBip
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBiq
    {
        private long nativeData;
    }

    /// <summary>
    /// 16 bytes, aligned to 8 by the long.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct InternalRecordBit
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBio
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBiu
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct InternalRecordBil
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct InternalRecordBik
    {
        private long nativeData;
    }

    /// <summary>
    /// 16-byte block like the rest of this group.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBax
    {
        private long nativeData;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBhy
    {
        private long nativeData;
    }

    /// <summary>
    /// 16 bytes, with one long covering the first half.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordAzi
    {
        private long nativeData;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBfs
    {
        private long nativeData;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
    internal struct InternalRecordBaj
    {
        private long nativeData;
    }

    /// <summary>
    /// Last 16-byte record; the same Size and field rules hold.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=0x10)]
    internal struct InternalRecordBco
    {
        private long nativeData;
    }
}
