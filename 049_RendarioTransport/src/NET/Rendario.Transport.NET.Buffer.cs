using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Rendario.Transport.NET {
	/// <summary>
	/// Data block of a slot: Size bytes of unmanaged memory at Ptr, valid while the slot is held.
	/// </summary>
	public abstract class MappingBase {
		public IntPtr Ptr { get; private set; }
		public uint Size { get; private set; }

		internal void Map(IntPtr ptr, uint size) {
			Ptr = ptr;
			Size = size;
		}
	};

	/// <summary>
	/// Metadata of a slot, read by property name.
	/// </summary>
	public abstract class MetaDataBase {
		public NamedProperty Properties { get; internal set; }
	};

	public abstract class TypeInfoBase {
	};

	public class DefaultData : MappingBase {
	};

	public class DefaultMetaData : MetaDataBase {
	};

	public class DefaultTypeInfo : TypeInfoBase {
	};

	/// <summary>
	/// The metadata values of one slot, read by their index in the buffer's property layout; a
	/// value is converted from its stored encoding to the type asked for.
	/// </summary>
	public class IndexedProperty {
		private readonly Property[] layout;
		private readonly byte[] values;

		internal IndexedProperty(Property[] layout, byte[] values) {
			this.layout = layout;
			this.values = values;
		}

		public byte GetByte(uint index) => Convert.ToByte(GetValue(index));

		public int GetInt32(uint index) => Convert.ToInt32(GetValue(index));

		public double GetDouble(uint index) => Convert.ToDouble(GetValue(index));

		public object GetValue(uint index) {
			if (index >= layout.Length) {
				throw new ArgumentOutOfRangeException(nameof(index), index, "No metadata property has this index.");
			}
			return PropertyCodec.Read(layout[index].m_Encoding, values, PropertyCodec.Offset(layout, (int)index));
		}
	};

	/// <summary>
	/// The same values, read by property name.
	/// </summary>
	public class NamedProperty {
		private readonly Property[] layout;
		private readonly IndexedProperty values;

		internal NamedProperty(Property[] layout, IndexedProperty values) {
			this.layout = layout;
			this.values = values;
		}

		public byte GetByte(string name) => values.GetByte(PropertyCodec.IndexOf(layout, name));
	};

	/// <summary>
	/// A slot taken from a buffer. It owns the slot's memory: disposing it frees the data, which must
	/// not be read afterwards.
	/// </summary>
	public sealed class BufferSlotRef<TData, TMetaData, TInfo> : IBufferSlot<TData, TMetaData, TInfo>, IDisposable
		where TData : MappingBase, new()
		where TMetaData : MetaDataBase, new()
		where TInfo : TypeInfoBase, new() {
		internal BufferSlotRef(TransportBuffer.SlotContent content, Property[] layout) {
			Data = new TData();
			Data.Map(content.Data, content.DataSize);
			MetaDataValue = new IndexedProperty(layout, content.MetaData);
			MetaData = new TMetaData { Properties = new NamedProperty(layout, MetaDataValue) };
		}

		public TData Data { get; }
		public TMetaData MetaData { get; }
		public uint DataSize => Data.Size;
		public bool Valid => Data.Ptr != IntPtr.Zero;
		public IndexedProperty MetaDataValue { get; }

		public void Dispose() {
			if (Valid) {
				Marshal.FreeHGlobal(Data.Ptr);
				Data.Map(IntPtr.Zero, 0);
			}
		}
	};

	/// <summary>
	/// A named buffer in this process that a producer writes slots to (data bytes and one value per
	/// metadata property of its layout) and readers take them from in order.
	/// </summary>
	public sealed class TransportBuffer : IDisposable {
		private static readonly Dictionary<string, TransportBuffer> Buffers = new Dictionary<string, TransportBuffer>();
		private readonly Queue<SlotContent> slots = new Queue<SlotContent>();

		internal class SlotContent {
			public IntPtr Data;
			public uint DataSize;
			public byte[] MetaData;
		}

		private TransportBuffer(string name, Property[] layout) {
			Name = name;
			Layout = layout;
		}

		public string Name { get; }
		internal Property[] Layout { get; }

		public static TransportBuffer Create(string name, Property[] metaDataLayout) {
			lock (Buffers) {
				if (Buffers.ContainsKey(name)) {
					throw new InvalidOperationException($"Buffer '{name}' already exists.");
				}
				var buffer = new TransportBuffer(name, metaDataLayout.ToArray());
				Buffers.Add(name, buffer);
				return buffer;
			}
		}

		internal static TransportBuffer Open(string name) {
			lock (Buffers) {
				return Buffers.TryGetValue(name, out var buffer) ? buffer : throw new InvalidOperationException($"Buffer '{name}' does not exist.");
			}
		}

		/// <summary>
		/// Writes one slot; metaDataValues hold one value per property of the layout, in its order.
		/// </summary>
		public void Write(byte[] data, params object[] metaDataValues) {
			if (metaDataValues.Length != Layout.Length) {
				throw new ArgumentException($"{Layout.Length} metadata values are expected.", nameof(metaDataValues));
			}
			var metaData = new byte[PropertyCodec.Offset(Layout, Layout.Length)];
			for (int i = 0; i < Layout.Length; i++) {
				PropertyCodec.Write(Layout[i].m_Encoding, metaDataValues[i], metaData, PropertyCodec.Offset(Layout, i));
			}
			var content = new SlotContent { Data = Marshal.AllocHGlobal(Math.Max(1, data.Length)), DataSize = (uint)data.Length, MetaData = metaData };
			Marshal.Copy(data, 0, content.Data, data.Length);
			lock (slots) {
				slots.Enqueue(content);
			}
		}

		internal SlotContent Take() {
			lock (slots) {
				return slots.Count > 0 ? slots.Dequeue() : null;
			}
		}

		/// <summary>
		/// Removes the buffer's name and frees the slots nobody took.
		/// </summary>
		public void Dispose() {
			lock (Buffers) {
				Buffers.Remove(Name);
			}
			for (var content = Take(); content != null; content = Take()) {
				Marshal.FreeHGlobal(content.Data);
			}
		}
	};

	/// <summary>
	/// Reads the slots of a named buffer in the order they were written.
	/// </summary>
	public class BufferReader2 {
		private readonly TransportBuffer buffer;

		public BufferReader2(string bufferName) {
			buffer = TransportBuffer.Open(bufferName);
		}

		/// <summary>
		/// Index of a metadata property in the buffer's layout.
		/// </summary>
		public uint get_MetaDataIndex(string name) => PropertyCodec.IndexOf(buffer.Layout, name);

		/// <summary>
		/// Takes the next slot, or returns null when none is waiting.
		/// </summary>
		public BufferSlotRef<TData, TMetaData, TInfo> Read<TData, TMetaData, TInfo>()
			where TData : MappingBase, new()
			where TMetaData : MetaDataBase, new()
			where TInfo : TypeInfoBase, new() {
			var content = buffer.Take();
			return content == null ? null : new BufferSlotRef<TData, TMetaData, TInfo>(content, buffer.Layout);
		}
	};

	/// <summary>
	/// Stored size and byte layout (machine byte order) of each property encoding; strings are
	/// ASCII padded with zeros.
	/// </summary>
	internal static class PropertyCodec {
		public static int Size(PropEncoding encoding) {
			switch (encoding) {
				case PropEncoding.Signed8: case PropEncoding.Unsigned8: case PropEncoding.Boolean: return 1;
				case PropEncoding.Signed16: case PropEncoding.Unsigned16: return 2;
				case PropEncoding.Signed32: case PropEncoding.Unsigned32: case PropEncoding.Float32: return 4;
				case PropEncoding.String7: return 8;
				case PropEncoding.String15: return 16;
				case PropEncoding.String31: return 32;
				case PropEncoding.String63: return 64;
				case PropEncoding.ByteArray8: return 8;
				case PropEncoding.ByteArray16: return 16;
				case PropEncoding.ByteArray32: return 32;
				case PropEncoding.ByteArray64: return 64;
				default: return 8;
			}
		}

		public static int Offset(Property[] layout, int index) => layout.Take(index).Sum(p => Size(p.m_Encoding));

		public static uint IndexOf(Property[] layout, string name) {
			int index = Array.FindIndex(layout, p => p.m_Name == name);
			return index >= 0 ? (uint)index : throw new KeyNotFoundException($"No metadata property is named '{name}'.");
		}

		public static object Read(PropEncoding encoding, byte[] bytes, int offset) {
			switch (encoding) {
				case PropEncoding.Signed8: return (sbyte)bytes[offset];
				case PropEncoding.Signed16: return BitConverter.ToInt16(bytes, offset);
				case PropEncoding.Signed32: return BitConverter.ToInt32(bytes, offset);
				case PropEncoding.Signed64: return BitConverter.ToInt64(bytes, offset);
				case PropEncoding.Unsigned8: return bytes[offset];
				case PropEncoding.Unsigned16: return BitConverter.ToUInt16(bytes, offset);
				case PropEncoding.Unsigned32: return BitConverter.ToUInt32(bytes, offset);
				case PropEncoding.Unsigned64: case PropEncoding.TimeStamp: return BitConverter.ToUInt64(bytes, offset);
				case PropEncoding.Float32: return BitConverter.ToSingle(bytes, offset);
				case PropEncoding.Float64: return BitConverter.ToDouble(bytes, offset);
				case PropEncoding.Boolean: return bytes[offset] != 0;
				case PropEncoding.String7: case PropEncoding.String15: case PropEncoding.String31: case PropEncoding.String63:
					return Encoding.ASCII.GetString(bytes, offset, Size(encoding)).TrimEnd('\0');
				default: return bytes.Skip(offset).Take(Size(encoding)).ToArray();
			}
		}

		public static void Write(PropEncoding encoding, object value, byte[] bytes, int offset) {
			byte[] encoded;
			switch (encoding) {
				case PropEncoding.Signed8: encoded = new[] { (byte)Convert.ToSByte(value) }; break;
				case PropEncoding.Signed16: encoded = BitConverter.GetBytes(Convert.ToInt16(value)); break;
				case PropEncoding.Signed32: encoded = BitConverter.GetBytes(Convert.ToInt32(value)); break;
				case PropEncoding.Signed64: encoded = BitConverter.GetBytes(Convert.ToInt64(value)); break;
				case PropEncoding.Unsigned8: encoded = new[] { Convert.ToByte(value) }; break;
				case PropEncoding.Unsigned16: encoded = BitConverter.GetBytes(Convert.ToUInt16(value)); break;
				case PropEncoding.Unsigned32: encoded = BitConverter.GetBytes(Convert.ToUInt32(value)); break;
				case PropEncoding.Unsigned64: case PropEncoding.TimeStamp: encoded = BitConverter.GetBytes(Convert.ToUInt64(value)); break;
				case PropEncoding.Float32: encoded = BitConverter.GetBytes(Convert.ToSingle(value)); break;
				case PropEncoding.Float64: encoded = BitConverter.GetBytes(Convert.ToDouble(value)); break;
				case PropEncoding.Boolean: encoded = new[] { Convert.ToBoolean(value) ? (byte)1 : (byte)0 }; break;
				case PropEncoding.String7: case PropEncoding.String15: case PropEncoding.String31: case PropEncoding.String63:
					encoded = Encoding.ASCII.GetBytes(Convert.ToString(value)); break;
				default: encoded = (byte[])value; break;
			}
			Array.Copy(encoded, 0, bytes, offset, Math.Min(encoded.Length, Size(encoding)));
		}
	};
} // namespace
