/*
 * Declares opaque value types that mirror native C++ classes. Each one reserves the byte count set
 * by its StructLayout Size and has no public members, so managed code can hold and pass these
 * types but cannot read into them.
 */
namespace Rendario.Transport {
	using System.Runtime.Remoting;
	using System.Runtime.Remoting.Messaging;
	using System.Runtime.Remoting.Proxies;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct Descriptor
	{
		private long m_Storage;
	};

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public struct Reader
	{
		private long m_Storage;
	};

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct TimeStamp
	{
		private long m_Storage;
	};

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[NativeCppClass]
	internal struct SlotVal
	{
		/// <summary>
		/// Size 56 makes SlotVal 56 bytes even though m_Storage covers only the first 8.
		/// </summary>
		private long m_Storage;
	};

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct SlotHeader
	{
		/// <summary>
		/// Although the field is a 4-byte int, Size 8 still makes the struct 8 bytes.
		/// </summary>
		private int m_Storage;
	};

	/// <summary>
	/// This internal Property is a different type from Rendario.Transport.NET.Property despite the
	/// shared name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[NativeCppClass]
	internal struct Property
	{
		private long m_Storage;
	};

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	public struct Slot
	{
		private long m_Storage;
	};
	/// <summary>
	/// SlotRef reserves 56 bytes, the same as SlotVal.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[NativeCppClass]
	public struct SlotRef
	{
		private long m_Storage;
	};

}// namespace
