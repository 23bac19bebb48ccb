// Stand-in for the vendor's Sky RPC framework (assembly Sky): the stand-in's own wire format.
// Each message is a frame: a 4-byte little-endian length, then a kind byte and the fields
// below, written with BinaryWriter (strings length-prefixed UTF-8).
using System;
using System.Collections.Concurrent;
using System.IO;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	internal enum MessageKind : byte
	{
		// callId, objectType, objectId, methodName, parameter count, (name, value)*
		Call = 1,
		// callId, isFailure, (exceptionType, message) or value
		Response = 2,
		// objectId
		Destroy = 3,
		// callId, objectType, objectId, eventName, subscriptionId
		Subscribe = 4,
		// callId, subscriptionId
		Unsubscribe = 5,
		// subscriptionId, argument count, value*
		Event = 6
	}

	/// <summary>
	/// How one end writes and reads object references: the client sends the remote number of a
	/// proxy and makes proxies of what it receives, the service numbers the objects it hands out.
	/// </summary>
	internal interface IReferenceCodec
	{
		void Write(BinaryWriter writer, ObjectReference reference);
		ObjectReference Read(BinaryReader reader);
	}

	internal static class Wire
	{
		enum Tag : byte
		{
			Null,
			Boolean,
			Int32,
			Int64,
			Double,
			String,
			Structure,
			List,
			Reference
		}

		public static void WriteString(BinaryWriter writer, string value)
		{
			writer.Write(value != null);
			if (value != null)
			{
				writer.Write(value);
			}
		}

		public static string ReadString(BinaryReader reader)
		{
			return reader.ReadBoolean() ? reader.ReadString() : null;
		}

		/// <summary>
		/// A value as text for messages and logs: an enumeration through its registered method,
		/// a plain value as itself, anything else by its type.
		/// </summary>
		public static string Format(GenericValue value, ConcurrentDictionary<string, EnumerationToStringMethod> enumerationToStringMethods)
		{
			EnumerationToStringMethod method;
			if (value.Type.Kind == TypeKind.Enumeration && value.Type.Name != null
				&& enumerationToStringMethods.TryGetValue(value.Type.Name, out method))
			{
				return method(value);
			}
			return value.Matter is string || value.Matter is ValueType ? Convert.ToString(value.Matter, System.Globalization.CultureInfo.InvariantCulture) : value.Type.ToString();
		}

		public static void WriteValue(BinaryWriter writer, GenericValue value, IReferenceCodec references)
		{
			value = value ?? GenericValue.Void;
			writer.Write((int)value.Type.Kind);
			WriteString(writer, value.Type.Name);
			writer.Write((int)value.Type.EnumerationUnderlyingTypeKind);
			object matter = value.Matter;
			switch (matter)
			{
				case null:
					writer.Write((byte)Tag.Null);
					break;
				case bool b:
					writer.Write((byte)Tag.Boolean);
					writer.Write(b);
					break;
				case int i:
					writer.Write((byte)Tag.Int32);
					writer.Write(i);
					break;
				case long l:
					writer.Write((byte)Tag.Int64);
					writer.Write(l);
					break;
				case double d:
					writer.Write((byte)Tag.Double);
					writer.Write(d);
					break;
				case string s:
					writer.Write((byte)Tag.String);
					writer.Write(s);
					break;
				case GenericStructureMatter structure:
					writer.Write((byte)Tag.Structure);
					writer.Write(structure.Members.Count);
					foreach (GenericStructureMember member in structure.Members)
					{
						writer.Write(member.Id);
						WriteString(writer, member.Name);
						WriteValue(writer, member.Value, references);
					}
					break;
				case GenericListMatter list:
					writer.Write((byte)Tag.List);
					writer.Write(list.Elements.Count);
					foreach (GenericValue element in list.Elements)
					{
						WriteValue(writer, element, references);
					}
					break;
				case ObjectReference reference:
					writer.Write((byte)Tag.Reference);
					references.Write(writer, reference);
					break;
				default:
					if (matter.GetType().IsEnum && Enum.GetUnderlyingType(matter.GetType()) == typeof(int))
					{
						writer.Write((byte)Tag.Int32);
						writer.Write(Convert.ToInt32(matter));
						break;
					}
					throw new InfrastructureException($"A value of type {matter.GetType()} cannot be sent.");
			}
		}

		public static GenericValue ReadValue(BinaryReader reader, IReferenceCodec references)
		{
			var type = new Type((TypeKind)reader.ReadInt32(), ReadString(reader));
			type.EnumerationUnderlyingTypeKind = (TypeKind)reader.ReadInt32();
			object matter;
			switch ((Tag)reader.ReadByte())
			{
				case Tag.Null:
					matter = null;
					break;
				case Tag.Boolean:
					matter = reader.ReadBoolean();
					break;
				case Tag.Int32:
					matter = reader.ReadInt32();
					break;
				case Tag.Int64:
					matter = reader.ReadInt64();
					break;
				case Tag.Double:
					matter = reader.ReadDouble();
					break;
				case Tag.String:
					matter = reader.ReadString();
					break;
				case Tag.Structure:
					var structure = new GenericStructureMatter();
					for (int count = reader.ReadInt32(); count > 0; count--)
					{
						int id = reader.ReadInt32();
						string name = ReadString(reader);
						structure.AddMember(new GenericStructureMember(id, name, ReadValue(reader, references)));
					}
					matter = structure;
					break;
				case Tag.List:
					var list = new GenericListMatter();
					for (int count = reader.ReadInt32(); count > 0; count--)
					{
						list.AddElement(ReadValue(reader, references));
					}
					matter = list;
					break;
				case Tag.Reference:
					matter = references.Read(reader);
					break;
				default:
					throw new InfrastructureException("The message holds a value of unknown form.");
			}
			return new GenericValue(type, matter);
		}

		public static void WriteResponse(BinaryWriter writer, long callId, CallResponse response, IReferenceCodec references)
		{
			writer.Write((byte)MessageKind.Response);
			writer.Write(callId);
			writer.Write(response.IsFailure);
			if (response.IsFailure)
			{
				WriteString(writer, response.ErrorData.ExceptionType);
				WriteString(writer, response.ErrorData.Message);
			}
			else
			{
				WriteValue(writer, response.ReturnValue, references);
			}
		}

		/// <summary>
		/// Reads a response after its kind byte and call id.
		/// </summary>
		public static CallResponse ReadResponse(BinaryReader reader, IReferenceCodec references)
		{
			if (reader.ReadBoolean())
			{
				return new CallResponse
				{
					ErrorData = new ErrorData { ExceptionType = ReadString(reader), Message = ReadString(reader) }
				};
			}
			return new CallResponse { ReturnValue = ReadValue(reader, references) };
		}

		public static void WriteFrame(Stream stream, byte[] payload)
		{
			byte[] frame = new byte[payload.Length + 4];
			BitConverter.GetBytes(payload.Length).CopyTo(frame, 0);
			payload.CopyTo(frame, 4);
			stream.Write(frame, 0, frame.Length);
			stream.Flush();
		}

		/// <summary>
		/// The next frame's payload, or null when the other end closed the connection.
		/// </summary>
		public static byte[] ReadFrame(Stream stream)
		{
			byte[] header = ReadExactly(stream, 4);
			if (header == null)
			{
				return null;
			}
			int length = BitConverter.ToInt32(header, 0);
			if (length < 1)
			{
				throw new InfrastructureException("The connection carries a malformed frame.");
			}
			return ReadExactly(stream, length);
		}

		static byte[] ReadExactly(Stream stream, int length)
		{
			byte[] buffer = new byte[length];
			int offset = 0;
			while (offset < length)
			{
				int read = stream.Read(buffer, offset, length - offset);
				if (read <= 0)
				{
					return null;
				}
				offset += read;
			}
			return buffer;
		}

		public static byte[] Build(Action<BinaryWriter> write)
		{
			using (var memory = new MemoryStream())
			using (var writer = new BinaryWriter(memory))
			{
				write(writer);
				writer.Flush();
				return memory.ToArray();
			}
		}
	}
}
