/*
 * Defines the managed-facing types for describing and reading transport data: an encoding enum
 * that a Property pairs with a name, an unsafe indexer contract over raw memory, and a generic
 * slot interface that ties data, metadata and type info together.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.Transport.NET {
	public enum PropEncoding {
		Signed8, Signed16, Signed32, Signed64,
		Unsigned8, Unsigned16, Unsigned32, Unsigned64,
		Float32, Float64, Boolean, TimeStamp,
		String7, String15, String31, String63,
		ByteArray8, ByteArray16, ByteArray32, ByteArray64
	};

	public struct Property {
		public string m_Name;
		public PropEncoding m_Encoding;
	};

	internal interface Indexer<T> {
			/// <summary>
			/// Implementations read item pos from unmanaged memory at aPtr, with aSize passed
			/// through unchanged.
			/// </summary>
			unsafe T GetAt(void* aPtr, uint pos, uint aSize);
			uint Size(uint aSize);
	};

	/// <summary>
	/// Valid is marshaled as a one-byte value when crossing to native code.
	/// </summary>
	public interface IBufferSlot<TData, TMetaData, TInfo>
		where TData : MappingBase, new()
		where TMetaData : MetaDataBase, new()
		where TInfo : TypeInfoBase, new() {
			TData Data { get; }
			TMetaData MetaData { get; }
			uint DataSize { get; }
			bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }
			IndexedProperty MetaDataValue { get; }
	};

} // namespace
