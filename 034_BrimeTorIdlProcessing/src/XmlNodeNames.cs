namespace BrimeTor.IdlProcessing
{
	/// <summary>
	/// Names of the XML nodes in IDL file.
	/// </summary>
	internal class XmlNodeNames
	{			
		#region ========== Public constants

		// Leaf technology
		public const string Enumeration = "enumeration";
        /// <summary>
        /// XML element names used in IDL files; they must match the schema exactly.
        /// </summary>
        public const string MemberSet = "member-set";

		// Grouping technology
		public const string Group = "group";
		public const string Members = "members";

		// Funcionality nodes
		public const string Property = "property";
		public const string Method = "method";
        public const string Event = "event";

		// Complex technology
		public const string Item = "item";
		public const string Parameter = "parameter";
		public const string Result = "result";

		// Tags that are supposed to be used in doc files
		public const string Structure = "structure";
		public const string Enumerations = "enumerations";
        public const string DataStructures = "data-structures";
        public const string MemberSets = "member-sets";

        // Other tags
        public const string StaticTree = "static-tree";
        public const string DynamicObjects = "dynamic-objects";
        public const string DynamicObject = "dynamic-object";
        public const string ExpandedNode = "expanded-node";
        public const string ShortDescription = "short-description";
        #endregion
	}
}
