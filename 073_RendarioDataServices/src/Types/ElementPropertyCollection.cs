/*
 * Keeps the properties of one element as a list, stamping a class name onto properties that lack
 * one. Every mutation is recorded in IsDirty and every removed name in DeletedProperties.
 * Properties are added either as built objects or from loose values, and AddOrUpdate matches on
 * class, name and type name to update in place instead of adding. GetXmlString and
 * GetXmlStringForEarlyDSAL render the list as a Properties XML fragment, in a newer escaped form
 * and an older plain form. PropertySet hashes the older form for its MD5 checksum, so any change
 * to that output changes the checksum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;
using System.Windows;

namespace Rendario.DataServices.Types
{
    [DataContract, TypeConverter(typeof(ExpandableObjectConverter))]
    public class ElementPropertyCollection : IList<ElementProperty>
    {
        /// <summary>
        /// Only the list itself is a data member here. DeletedProperties has no attribute, so after
        /// a data-contract round trip it starts empty.
        /// </summary>
        [DataMember]
        private List<ElementProperty> _properties;

        private List<string> _deletedProperties;

        private string _className;

        /// <summary>
        /// Set to true by every add, insert, update and removal; nothing in this class clears it.
        /// </summary>
        [DataMember]
        internal bool IsDirty { get; set; }

        internal List<string> DeletedProperties
        {
            // Created on first read. A name is appended on each removal, so the list can hold
            // duplicates.
            get { return _deletedProperties ?? (_deletedProperties = new List<string>()); }
            set { _deletedProperties = value; }
        }

        [DataMember]
        public string ClassName
        {
            get { return _className; }
            set
            {
                _className = value;

                // The null check also covers data-contract deserialization, which skips
                // constructors and may set this member before the list is assigned.
                if (_properties == null || _properties.Count <= 0)
                {
                    return;
                }

                // Only properties without a class are stamped; properties already assigned to
                // another class keep it.
                foreach (ElementProperty ep in _properties.Where(ep => string.IsNullOrEmpty(ep.ContainingClass)))
                {
                    ep.ContainingClass = value;
                }
            }
        }

        [DataMember]
        public DSID ElementID { get; set; }

        #region constructors

        public ElementPropertyCollection()
        {
            _properties = new List<ElementProperty>();
        }

        public ElementPropertyCollection(string className, DSID parentElementID)
        {
            _properties = new List<ElementProperty>();
            ClassName = className;
            ElementID = parentElementID;
        }

        #endregion

        #region System.Collections.IList implementation

        // ICollection Members
        IEnumerator<ElementProperty> IEnumerable<ElementProperty>.GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        public IEnumerator GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        /// <summary>
        /// The name is recorded and IsDirty set before removal, even when the item is not in the
        /// list and Remove returns false.
        /// </summary>
        public bool Remove(ElementProperty item)
        {
            IsDirty = true;
            DeletedProperties.Add(item.PropertyName);
            return _properties.Remove(item);
        }

        public void RemoveAt(int index)
        {
            IsDirty = true;
            DeletedProperties.Add(_properties[index].PropertyName);
            _properties.RemoveAt(index);
        }

        public int Count
        {
            get { return _properties.Count; }
        }

        /// <summary>
        /// Every name is recorded before the list is emptied, and an empty collection is still
        /// marked dirty.
        /// </summary>
        public void Clear()
        {
            foreach (ElementProperty ep in _properties)
            {
                DeletedProperties.Add(ep.PropertyName);
            }
            _properties.Clear();
            IsDirty = true;
        }

        public bool Contains(ElementProperty item)
        {
            return _properties.Contains(item);
        }

        public void CopyTo(ElementProperty[] array, int arrayIndex)
        {
            _properties.CopyTo(array, arrayIndex);
        }

        // IList Members
        public int IndexOf(ElementProperty item)
        {
            return _properties.IndexOf(item);
        }

        /// <summary>
        /// Unlike Add(ElementProperty), Insert neither stamps the class name nor marks the item
        /// itself dirty.
        /// </summary>
        public void Insert(int index, ElementProperty item)
        {
            _properties.Insert(index, item);
            IsDirty = true;
        }

        ElementProperty IList<ElementProperty>.this[int index]
        {
            get { return _properties[index]; }
            // Replacing by index is refused; through this interface only reading by index works.
            set { throw new NotSupportedException(); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }
        
        #endregion

        /// <summary>
        /// Returns the first property whose name matches exactly, or null.
        /// </summary>
        public ElementProperty this[string propertyName]
        {
            get { return findByName(propertyName); }
        }
        
        public void Add(string propertyName, string displayName, object value, string typeName,
            string storageUnits, string displayUnits, ParameterType parameterType = ParameterType.Unknown)
        {
            ElementProperty newProperty = new ElementProperty()
                                {ContainingClass = ClassName, PropertyName = propertyName, DisplayName = displayName, Value = value,
                                    TypeName = typeName, StorageUnits = storageUnits, DisplayUnits = displayUnits};
            // Unknown is treated as not given, which leaves the property's ParameterType as
            // constructed.
            if (parameterType != ParameterType.Unknown)
                newProperty.ParameterType = parameterType;
            _properties.Add(newProperty);
            IsDirty = true;

        }

        /// <summary>
        /// The shorter overloads pass null for the type name and both units, and GetXmlString then
        /// leaves those attributes out.
        /// </summary>
        public void Add(string propertyName, string displayName, object value, string typeName)
        {
            Add(propertyName, displayName, value, typeName, null, null);
        }

        public void Add(string propertyName, string displayName, object value)
        {
            Add(propertyName, displayName, value, null, null, null);
        }

        public void Add(string propertyName, object value)
        {
            Add(propertyName, null, value);
        }

        /// <summary>
        /// Marks the item itself dirty as well as the collection.
        /// </summary>
        public void Add(ElementProperty item)
        {
            item.IsDirty = true;
            item.ContainingClass = TypeUtils.Coalesce(item.ContainingClass, ClassName);
            _properties.Add(item);
            IsDirty = true;
        }
        
        private ElementProperty findByName(string propertyName)
        {
            return _properties.FirstOrDefault(property => property.PropertyName == propertyName);
        }

        internal string GetXmlString()
        {
            StringBuilder sb = new StringBuilder();

            // Append <Properties> and all <Property> child element XML.
            sb.Append("<Properties>");
            foreach (ElementProperty ep in this.Select(property => property.Copy()))
            {
                ParameterType pt = ep.GetParameterType();
                string value;
                // Float values are printed, parsed and printed again under DSCultureInfo, so
                // whatever the stored value's type, its text ends up in the culture's double form;
                // for example a float 1.5 becomes "1.5".
                if (pt == ParameterType.Float)
                    value = double.Parse(Convert.ToString(ep.Value, DSConstants.DSCultureInfo), DSConstants.DSCultureInfo).ToString(DSConstants.DSCultureInfo);
                else
                    value = ep.Value.ToString();

                // A NaN float value is sent as an empty value.
                if (pt == ParameterType.Float)
                    if (value == Single.NaN.ToString(DSConstants.DSCultureInfo))
                        value = string.Empty;

                // TypeName, StorageUnits and DisplayUnits are optional attributes.
                string typeName = ep.TypeName != null ? string.Format("TypeName=\"{0}\" ", escapeAttribute(ep.TypeName)) : null;
                string storageUnits = ep.StorageUnits != null ? string.Format("StorageUnits=\"{0}\" ", escapeAttribute(ep.StorageUnits)) : null;
                string displayUnits = ep.DisplayUnits != null ? string.Format("DisplayUnits=\"{0}\" ", escapeAttribute(ep.DisplayUnits)) : null;
                // Each optional attribute carries its own trailing space, and a null one formats
                // as nothing. So with only TypeName "Int32" set, the tail reads Value="5"
                // TypeName="Int32"  />.
                sb.AppendFormat(DSConstants.DSCultureInfo,
                    "<Property Name=\"{0}\" ClassName=\"{1}\" ParameterTypeID=\"{2}\" Label=\"{3}\" Value=\"{4}\" {5}{6}{7} />",
                    escapeAttribute(ep.PropertyName), ep.ContainingClass,
                    (int)pt, escapeAttribute(ep.DisplayName), value, typeName, storageUnits, displayUnits);
            }
            sb.Append("</Properties>");

            return sb.ToString();
        }

        /// <summary>
        /// Escapes only the characters that cannot stand in a double-quoted attribute. Text that was
        /// already valid is written as before, so the property set checksum taken over this XML
        /// does not change for it.
        /// </summary>
        private static string escapeAttribute(string text)
        {
            // Ampersands are replaced first, so the entities added by the later replacements are
            // not escaped again; for example a<"b becomes a&lt;&quot;b.
            return text == null ? null : text.Replace("&", "&amp;").Replace("<", "&lt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// The older form escapes nothing, writes no type or unit attributes, and formats each
        /// value with the current culture through AppendFormat. PropertySet computes its MD5
        /// checksum from this text.
        /// </summary>
        internal string GetXmlStringForEarlyDSAL()
        {
            StringBuilder sb = new StringBuilder();

            // Append <Properties> and all <Property> child element XML.
            sb.Append("<Properties>");
            foreach (ElementProperty ep in this.Select(property => property.Copy()))
            {
                ParameterType pt = ep.GetParameterType();

                sb.AppendFormat(@"<Property Name=""{0}"" ClassName=""{1}"" ParameterTypeID=""{2}"" Label=""{3}"" Value=""{4}"" />",
                    ep.PropertyName, ep.ContainingClass,
                    (int)pt, ep.DisplayName, ep.Value);
            }
            sb.Append("</Properties>");

            return sb.ToString();
        }

        public void AddOrUpdate(string className, string propertyName, string displayName, object value, 
            string typeName, string storageUnits, string displayUnits)
        {
            // If the same property exists on the same class and has the same type, update the value and units.
            ElementProperty existingProp = FindProperty(className, propertyName, typeName);
            // Matching compares all three keys exactly, with null equal only to null. A new
            // property is stamped with the given className, not the collection's.
            if (existingProp == null)
            {
                _properties.Add(new ElementProperty()
                {
                    ContainingClass = className,
                    PropertyName = propertyName,
                    DisplayName = displayName,
                    Value = value,
                    TypeName = typeName,
                    StorageUnits = storageUnits,
                    DisplayUnits = displayUnits,
                    IsDirty = true
                });
            }
            else
            {
                // An update replaces the display name, value and both units, but leaves the class,
                // name and type name, which were the match keys.
                existingProp.DisplayUnits = displayUnits;
                existingProp.StorageUnits = storageUnits;
                existingProp.DisplayName = displayName;
                existingProp.Value = value;
                existingProp.IsDirty = true;
            }
            IsDirty = true;
        }


        public void AddOrUpdate(string className, string propertyName, string displayName, object value,
            string typeName)
        {
            AddOrUpdate(className, propertyName, displayName, value, typeName, null, null);
        }

        public void AddOrUpdate(string className, string propertyName, string displayName, object value)
        {
            AddOrUpdate(className, propertyName, displayName, value, null, null, null);
        }


        /// <summary>
        /// Uses plain string equality, so class, property and type names are case-sensitive.
        /// </summary>
        public ElementProperty FindProperty(string className, string propertyName, string typeName)
        {
            return _properties.FirstOrDefault(prop =>
                prop.ContainingClass == className &&
                prop.PropertyName == propertyName &&
                prop.TypeName == typeName);
        }

        /// <summary>
        /// Passes a null type name, so only properties whose TypeName is null can match.
        /// </summary>
        public ElementProperty FindProperty(string className, string propertyName)
        {
            return FindProperty(className, propertyName, null);
        }
    }
}
