/*
 * Declares a COM interface, identified by its GUID, through which .NET code checks for, sets,
 * reads and resets boolean settings named by string keys on an unmanaged object.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("55966995-984F-40D8-9781-04A409890A42")]
    public interface IEelsSequenceCustomization
    {
        /// <summary>
        /// The order of these methods fixes the vtable slots of this IUnknown-based interface, so
        /// reordering them misroutes calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SupportsSetting([In, MarshalAs(UnmanagedType.BStr)] string key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ApplySetting([In, MarshalAs(UnmanagedType.BStr)] string key, [In] bool Enable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSetting([In, MarshalAs(UnmanagedType.BStr)] string key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetToDefaults();
    }
}
