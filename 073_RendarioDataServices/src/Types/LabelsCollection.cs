using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// Labels keyed by IdentifierType. AddOrUpdate and AddLabelIfNotPresent keep one label per
	/// type, but the inherited Add allows duplicates.
	/// </summary>
	public class LabelsCollection : List<Identifier>
	{
		#region construction

		public LabelsCollection() : base()
		{
		}

		public LabelsCollection(string xmlLabels)
		{
			this.SetFromXml(xmlLabels);
		}

		#endregion


		/// <summary>
		/// Returns the first label of the type, or null when none matches.
		/// </summary>
		public Identifier this[IdentifierType type]
		{
			get
			{
				Identifier retval = null;
				foreach (Identifier label in this)
				{
					if (label.TypeID == type)
					{
						retval = label;
						break;
					}
				}
				return retval;
			}
		}

		// this is needed because the list obj is being used as a DataContract,
		// but the list does not expose the XML attributes being used in the XML document.
		internal static List<Identifier> XmlToLabels(string labelsXml)
		{
			// Returns null, not an empty list, for null or empty text. A missing TypeID or Value
			// attribute throws, and so does a non-numeric TypeID. Any number is accepted as an
			// IdentifierType.
			LabelsCollection labels = null;
			if (!string.IsNullOrEmpty(labelsXml))
			{
				XmlDocument doc = new XmlDocument();
				// A null resolver keeps external DTDs and entities from being fetched.
				doc.XmlResolver = null;
				doc.LoadXml(labelsXml);
				if (doc.HasChildNodes)
				{
					labels = new LabelsCollection();
					XmlNodeList labelElements = doc.GetElementsByTagName(AttributeNames.Label);
					foreach (System.Xml.XmlNode labelElement in labelElements)
					{
						IdentifierType typeID = (IdentifierType)int.Parse(labelElement.Attributes.GetNamedItem(AttributeNames.typeID).Value);
						string value = labelElement.Attributes.GetNamedItem(AttributeNames.value).Value;
						Identifier label = new Identifier(typeID, value);
						labels.Add(label);
					}
				}
			}
			return labels;
		}


		internal void SetFromXml(string labelsXml)
		{
			// Labels are appended to those already present; nothing is cleared first.
			if (string.IsNullOrEmpty(labelsXml)) return;

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(labelsXml);
			if (doc.HasChildNodes)
			{
				XmlNodeList labelElements = doc.GetElementsByTagName(AttributeNames.Label);
				foreach (System.Xml.XmlNode labelElement in labelElements)
				{
					IdentifierType typeID = (IdentifierType)int.Parse(labelElement.Attributes.GetNamedItem(AttributeNames.typeID).Value);
					string value = labelElement.Attributes.GetNamedItem(AttributeNames.value).Value;
					Identifier label = new Identifier(typeID, value);
					this.Add(label);
				}
			}
		}

		/// <summary>
		/// Labels with a null or empty value are dropped, so they do not survive a round trip.
		/// Example output: &lt;Labels&gt;&lt;Label TypeID="3" Value="x" /&gt;&lt;/Labels&gt;.
		/// </summary>
		internal string LabelsToXml()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Labels></Labels>");
			foreach (Identifier label in this)
				if (!string.IsNullOrEmpty(label.Value))
					addIdentifierToXMLDoc(doc, label);
			return doc.InnerXml;
		}

		private static void addIdentifierToXMLDoc(XmlDocument xmlDoc, Identifier identifier)
		{
			XmlNode labelElement = xmlDoc.CreateNode(XmlNodeType.Element, AttributeNames.Label, string.Empty);
			XmlNode typeID = xmlDoc.CreateNode(XmlNodeType.Attribute, AttributeNames.typeID, string.Empty);
			// The number is written with a fixed culture so its text does not depend on the
			// thread's culture.
			typeID.Value = ((int)identifier.TypeID).ToString(DSConstants.DSCultureInfo);
			labelElement.Attributes.SetNamedItem(typeID);
			XmlNode value = xmlDoc.CreateNode(XmlNodeType.Attribute, AttributeNames.value, string.Empty);
			value.Value = identifier.Value;
			labelElement.Attributes.SetNamedItem(value);
			// DocumentElement is always present here, because LabelsToXml loads the root element
			// first.
			if (xmlDoc.DocumentElement != null) xmlDoc.DocumentElement.AppendChild(labelElement);
		}

		internal void AddLabelIfNotPresent(Identifier identifier)
		{
			// When a label of that type already exists, it is kept and the new value is ignored.
			if (identifier == null) return;
			if (!this.Any((label) => label.TypeID == identifier.TypeID)) this.Add(identifier);
		}

		/// <summary>
		/// Add or update the given label
		/// </summary>
		/// <param name="labelIdentifierType">What identifiable type is this label</param>
		/// <param name="labelValue">The value to store for the label</param>
		/// <returns>True if we updated an existing value, false if we added a new value</returns>
		public bool AddOrUpdate(IdentifierType labelIdentifierType, string labelValue)
		{
			return AddOrUpdate(new Identifier(labelIdentifierType, labelValue));
		}

		/// <summary>
		/// Add or update the given label
		/// </summary>
		/// <param name="identifier">The identifier and value to store</param>
		/// <returns>True if we updated an existing value, false if we added a new value</returns>
		public bool AddOrUpdate(Identifier identifier)
		{
			if (identifier == null) return false;
			if (this.Exists((label) => label.TypeID == identifier.TypeID))
			{
				// Copies the value into the first label of that type. The passed object itself is
				// not stored.
				this[identifier.TypeID].Value = identifier.Value;
				return true;
			}
			Add(identifier);
			return false;
		}


		public string GetValueOrDefault(IdentifierType identifierType)
		{
			// Unknown always yields null, even if a label of that type is present.
			if (identifierType == IdentifierType.Unknown) return null;
			foreach (Identifier identifier in this)
				if (identifier.TypeID == identifierType) return identifier.Value;
			return null;
		}

		#region AttributeNames
		private struct AttributeNames
		{
			internal const string Label = "Label";
			internal const string typeID = "TypeID";
			internal const string value = "Value";
		}
		#endregion
	}
}
