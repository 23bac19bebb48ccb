namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Represents data type concept within marshaling and related areas (such as heterogeneous communication)
	/// </summary>
	public class DataType
	{
		/// <summary>
		/// Primary id that indicates structure
		/// </summary>
		public static byte StructurePrimaryId = 11;
		
		/// <summary>
		/// Primary id that indicates list
		/// </summary>
		public static byte ListPrimaryId = 12;

		/// <summary>
		/// Primary id that indicates dynamic object handle
		/// </summary>
		public static byte DynamicObjectHandlePrimaryId = 13;

		/// <summary>
		/// Numeric ids are the marshaling identity; Code only labels the type. Note that these
		/// fields are public and mutable.
		/// </summary>
		public static DataTypeDefinition Unknown = new DataTypeDefinition(0x00) {Code = "Unknown"};
		public static DataTypeDefinition Int32 = new DataTypeDefinition(0x01) {Code = "Int32"};
		public static DataTypeDefinition Int64 = new DataTypeDefinition(0x02) {Code = "Int64"};
		public static DataTypeDefinition Double = new DataTypeDefinition(0x03) {Code = "Double"};
		public static DataTypeDefinition Bool = new DataTypeDefinition(0x04) {Code = "Bool"};
		public static DataTypeDefinition String = new DataTypeDefinition(0x05) {Code = "String"};
		public static DataTypeDefinition ByteArray = new DataTypeDefinition(0x06) { Code = "ByteArray" };
		/// <summary>
		/// Void sits at 0x64 (100), well clear of the primitive range 0x01 to 0x06.
		/// </summary>
		public static DataTypeDefinition Void = new DataTypeDefinition(0x64) {Code = "Void"};
	}
}
