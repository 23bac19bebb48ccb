namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Represents data type instance within marshaling and related areas (such as heterogeneous communication)
	/// </summary>
	public class DataTypeDefinition
	{
		private readonly byte primaryId;

		/// <summary>
		/// Allows to indicate more detailed composite type (for example it can specify an ID a structure where its secondary ID is data structure identifier)
		/// Alternatively it can reference struct-member definition 
		/// </summary>
		private readonly string secondaryId;

		/// <summary>
		/// Allows to indicate detailed information about template argument (for example in case primaryId is list then this one provides definition of template argument, i.e. item)
		/// </summary>
		private readonly DataTypeDefinition templateArgument;

		private string code;



		public DataTypeDefinition(byte primaryId)
		{
			this.primaryId = primaryId;
			// Default code is the id in hex, for example 0x05 gives "0x05"; the static fields in
			// DataType replace it with a name.
			this.code = string.Format("0x{0:X2}", (uint)primaryId);
		}


		public DataTypeDefinition(byte primaryId, string secondaryId)
		{
			this.primaryId = primaryId;
			this.secondaryId = secondaryId;
			// Uses the property just assigned, for example a secondaryId "Point" gives
			// "Complex<Point>".
			this.code = "Complex<" + this.SecondaryId + ">";
		}


		// note that I took decision that list has template argument (other alternatives: special list item, or derive Dtdef class from Dtd)
		public DataTypeDefinition(byte primaryId, DataTypeDefinition templateArgument)
		{
			this.primaryId = primaryId;
			this.templateArgument = templateArgument;
			// The argument must not be null, since its Code is read here; List of Int32 gives
			// "List<Int32>".
			this.code = "List<" + templateArgument.Code + ">";
		}


		/// <summary>
		/// Code is settable and takes no part in equality or the hash.
		/// </summary>
		public string Code
		{
			get { return code; }
			set { code = value; }
		}


		public byte PrimaryId
		{
			get { return primaryId; }
		}


		public string SecondaryId
		{
			get { return secondaryId; }
		}


		public DataTypeDefinition TemplateArgument
		{
			get { return templateArgument; }
		}


		public bool Equals(DataTypeDefinition otherDtd)
		{
			if (ReferenceEquals(otherDtd, null))
			{
				return false;
			}

			// The template argument is compared with the overloaded ==, so nested list types are
			// compared by value, level by level.
			bool rv = this.primaryId == otherDtd.primaryId && this.secondaryId == otherDtd.secondaryId && this.templateArgument == otherDtd.templateArgument;
			return rv;
		}


		public override bool Equals(object otherObject)
		{
			if (otherObject == null)
			{
				return false;
			}

			DataTypeDefinition otherDataTypeDefinition = otherObject as DataTypeDefinition;
			if (otherDataTypeDefinition == null)
			{
				return false;
			}

			return this.Equals(otherDataTypeDefinition);
		}


		public override int GetHashCode()
		{
			// Consistent with Equals: equal definitions combine the same primary, secondary and
			// template hashes.
			return this.primaryId.GetHashCode() + (this.secondaryId != null ? this.secondaryId.GetHashCode() : 0) + (this.templateArgument == null ? 0 : this.templateArgument.GetHashCode());
		}


		public static bool operator==(DataTypeDefinition dtd1, DataTypeDefinition dtd2)
		{
			// ReferenceEquals is needed here because using == on the operands would call this
			// operator again.
			if (ReferenceEquals(dtd1, null))
			{
				return ReferenceEquals(dtd2, null);
			}
			else if (ReferenceEquals(dtd2, null))
			{
				return false;
			}
			else
			{
				bool areEqual = dtd1.PrimaryId == dtd2.PrimaryId && dtd1.SecondaryId == dtd2.SecondaryId && dtd1.TemplateArgument == dtd2.TemplateArgument;
				return areEqual;
			}
		}


		public static bool operator!=(DataTypeDefinition dtd1, DataTypeDefinition dtd2)
		{
			if (ReferenceEquals(dtd1, null))
			{
				return !ReferenceEquals(dtd2, null);
			}
			else if (ReferenceEquals(dtd2, null))
			{
				return true;
			}
			else
			{
				// Written out separately from ==; the two operators must be kept logically
				// opposite.
				bool areDifferent = dtd1.PrimaryId != dtd2.PrimaryId || dtd1.SecondaryId != dtd2.SecondaryId || dtd1.TemplateArgument != dtd2.TemplateArgument;
				return areDifferent;
			}
		}


		public override string ToString()
		{
			return this.code;
		}
	}
}
