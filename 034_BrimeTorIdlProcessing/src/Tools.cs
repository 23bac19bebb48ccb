using System.Xml;

namespace BrimeTor.IdlProcessing
{	
	internal static class Tools
	{
		#region ========== Public methods

		/// <summary>
		/// Returns value of the attribute. If this attribute was not declared, returns the default value.
		/// </summary>
		/// <param name="node">Node to search</param>
		/// <returns></returns>
		public static string GetNodeAttribute(XmlNode node, string name, string defaulValue = "")
		{
			// This returns the default only when the attribute is missing; an attribute present
			// but empty returns "".
			var value = defaulValue;
			var xmlAttribute = node.Attributes.GetNamedItem(name);
		    if (xmlAttribute != null)
			{
				value = xmlAttribute.Value;
			}
			return value;
		}

		#endregion
	}
}
