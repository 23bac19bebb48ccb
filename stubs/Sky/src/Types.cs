// Stand-in for the vendor's Sky RPC framework (assembly Sky): generic values, their types and the
// checks the generated clients and services run on them. Written from the callers in this
// repository; the callers spell the kinds in several ways, which are aliases of equal value here.
using System;
using System.Collections.Generic;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	/// <summary>
	/// Kind of a generic value. Every spelling the callers use is an alias of the kind it means.
	/// </summary>
	public enum TypeKind
	{
		Void,

		Boolean,
		Bool = Boolean,
		BOOL = Boolean,

		Int32,
		INT32 = Int32,
		Int = Int32,
		I4 = Int32,
		Integer32Bit = Int32,
		SInt32 = Int32,
		SignedInteger = Int32,
		LargeInteger = Int32,

		Int64,

		Float64,
		Double = Float64,
		DOUBLE = Float64,
		FLOAT64 = Float64,
		Float = Float64,
		HighPrecisionReal = Float64,
		R8 = Float64,
		Real64 = Float64,

		String,
		STRING = String,
		Text = String,

		Enumeration,
		ENUMERATION = Enumeration,
		Enum = Enumeration,
		ValueType = Enumeration,
		STRUCTURE_INSTANCE = Enumeration,

		Structure,
		STRUCTURE = Structure,
		Struct = Structure,
		StructuredType = Structure,
		CUSTOM_STRUCTURE = Structure,

		List,
		LIST = List,

		ObjectReference,
		OBJECT_REFERENCE = ObjectReference,
		Reference = ObjectReference,
		REFERENCE = ObjectReference,
		TransientObjectReference = ObjectReference,
		TransientReference = ObjectReference,
		TransientReferenceType = ObjectReference,
		TransientRemoteReference = ObjectReference,
		ObjectId = ObjectReference,
		Object = ObjectReference,
		Interface = ObjectReference,
		Remote = ObjectReference,
		LocalReference = ObjectReference,
		LocalReferenceToTransientObject = ObjectReference,
		ServiceInterfaceReference = ObjectReference
	}

	/// <summary>
	/// Type of a generic value: its kind, the name of a structure or enumeration and the kind
	/// an enumeration is carried as.
	/// </summary>
	public class Type
	{
		public Type(TypeKind kind)
		{
			Kind = kind;
		}

		public Type(TypeKind kind, string name)
		{
			Kind = kind;
			Name = name;
		}

		public TypeKind Kind { get; set; }
		public string Name { get; set; }
		public TypeKind EnumerationUnderlyingTypeKind { get; set; }

		public override string ToString()
		{
			return Name == null ? Kind.ToString() : Kind + " " + Name;
		}
	}

	/// <summary>
	/// A value with its type: a plain value (bool, int, long, double, string), a
	/// GenericStructureMatter, a GenericListMatter or an ObjectReference.
	/// </summary>
	public class GenericValue
	{
		public static readonly GenericValue Void = new GenericValue(new Type(TypeKind.Void), null);

		public GenericValue(Type type, object matter)
		{
			Type = type;
			Matter = matter;
		}

		public Type Type { get; }
		public object Matter { get; }

		/// <summary>
		/// The same as Matter; callers read plain values through this name.
		/// </summary>
		public object Value => Matter;

		/// <summary>
		/// Whether the value is absent (an optional value that is not set).
		/// </summary>
		public bool IsNull => Matter == null;
	}

	public class GenericStructureMember
	{
		public GenericStructureMember(int id, string name, GenericValue value)
		{
			Id = id;
			Name = name;
			Value = value;
		}

		public int Id { get; }
		public string Name { get; }
		public GenericValue Value { get; }
	}

	/// <summary>
	/// The members of a structure, each with a number that identifies it on both sides.
	/// </summary>
	public class GenericStructureMatter
	{
		readonly List<GenericStructureMember> members = new List<GenericStructureMember>();

		public IList<GenericStructureMember> Members => members;

		public void AddMember(GenericStructureMember member)
		{
			members.Add(member);
		}
	}

	public class GenericListMatter
	{
		readonly List<GenericValue> elements = new List<GenericValue>();

		public IList<GenericValue> Elements => elements;

		public void AddElement(GenericValue element)
		{
			elements.Add(element);
		}
	}

	public static class StructureMemberAccessor
	{
		/// <summary>
		/// The member with the given number; a structure without it does not fit the call.
		/// </summary>
		public static GenericValue GetRequiredMemberValue(string structureName, GenericStructureMatter matter, int id)
		{
			GenericValue value;
			if (!TryGetOptionalMemberValue(matter, id, out value))
			{
				throw new InfrastructureException($"Structure {structureName} has no member {id}.");
			}
			return value;
		}

		public static bool TryGetOptionalMemberValue(GenericStructureMatter matter, int id, out GenericValue value)
		{
			foreach (GenericStructureMember member in matter.Members)
			{
				if (member.Id == id && member.Value != null)
				{
					value = member.Value;
					return true;
				}
			}
			value = null;
			return false;
		}
	}

	public static class TypeChecker
	{
		/// <summary>
		/// Throws InfrastructureException when the value is not of the expected kind, name or
		/// enumeration underlying kind.
		/// </summary>
		public static void Check(GenericValue genericValue, TypeKind expectedKind, string expectedTypeName = null, TypeKind? expectedUnderlyingTypeKind = null)
		{
			if (genericValue == null)
			{
				throw new InfrastructureException($"Expected a value of kind {expectedKind}, got none.");
			}
			Type type = genericValue.Type;
			if (type.Kind != expectedKind
				|| (expectedTypeName != null && type.Name != expectedTypeName)
				|| (expectedUnderlyingTypeKind.HasValue && type.EnumerationUnderlyingTypeKind != expectedUnderlyingTypeKind.Value))
			{
				throw new InfrastructureException($"Expected a value of type {new Type(expectedKind, expectedTypeName)}, got {type}.");
			}
		}

		/// <summary>
		/// As Check, but an optional value may also be null (see GenericValue.IsNull).
		/// </summary>
		public static void Check(GenericValue genericValue, TypeKind expectedKind, string expectedTypeName, bool isOptional)
		{
			if (!(isOptional && genericValue != null && genericValue.IsNull))
			{
				Check(genericValue, expectedKind, expectedTypeName);
			}
		}

		/// <summary>
		/// Throws InvalidArgumentException when a value to be sent is null.
		/// </summary>
		public static void CheckValueIsNotNull(object specificValue, TypeKind kind, string declaredTypeName = null)
		{
			if (specificValue == null)
			{
				throw new InvalidArgumentException($"A value of type {new Type(kind, declaredTypeName)} must not be null.");
			}
		}
	}

	public delegate string EnumerationToStringMethod(GenericValue genericValue);
}
