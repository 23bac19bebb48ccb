/*
 * Builds XML filter fragments from typed lists of query values. Each concrete collection fixes its
 * item type and supplies the element-name suffix through XmlItemName. The base ToXml wraps the
 * items' own ToXml output, in list order, in a ListOf element that carries that suffix. Items
 * write their values as attributes escaped with SecurityElement.Escape, while the base item type
 * contributes an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.Security;
using System.Runtime.Serialization;

using Rendario.DataServices.Types;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// T is constrained to DSValuesCollectionItem so every element has the internal ToXml that the
    /// base method calls. Being a List&lt;T&gt;, the collection accepts duplicates and null
    /// entries, and a null entry fails when ToXml is called on it.
    /// </summary>
    [DataContract]
    public abstract class DSValuesCollection<T>: List<T>
        where T : DSValuesCollectionItem
    {
        /// <summary>
        /// Falls back to the runtime class name, so a subclass without an override writes ListOf
        /// plus its own class name, for example ListOfActivityUniqueNameValuesCollection if that
        /// class did not override this.
        /// </summary>
        internal virtual string XmlItemName
        {
            get
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Item fragments are inserted as returned, without further XML escaping. An empty list yields just the open and close
        /// tags, for example &lt;ListOfInstrument&gt;&lt;/ListOfInstrument&gt;.
        /// </summary>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<ListOf{0}>", this.XmlItemName);
            
            foreach (T t in this)
            {
                sb.Append(t.ToXml());

            }

            sb.AppendFormat("</ListOf{0}>", this.XmlItemName);

            return sb.ToString();
        }

    }

    [KnownType(typeof(DSValuesCollection<ActivityUniqueNameValue>))]
    [KnownType(typeof(ActivityUniqueNameValue))]
    public class ActivityUniqueNameValuesCollection : DSValuesCollection<ActivityUniqueNameValue>
    {
        public ActivityUniqueNameValuesCollection() :base() { }

        /// <summary>
        /// Each name becomes one item, in argument order. Passing no arguments gives an empty
        /// collection, and a null array makes Select throw ArgumentNullException.
        /// </summary>
        public ActivityUniqueNameValuesCollection(params string[] uniqueNames) : this()
        {
            this.AddRange(uniqueNames.Select(name => new ActivityUniqueNameValue(name)));
        }

        internal override string XmlItemName
        {
            get
            {
                return "ActivityUniqueName";
            }
        }
    }

    public abstract class DSValuesCollectionItem
    {
        /// <summary>
        /// An item type that does not override this adds nothing to the enclosing list's XML.
        /// </summary>
        internal virtual string ToXml() { return string.Empty;}
    }

    public class ActivityUniqueNameValue: DSValuesCollectionItem
    {
        public ActivityUniqueNameValue() : base() { }

        public ActivityUniqueNameValue(string name) : this()
        {
            this.ActivityUniqueName = name;
        }

        public string ActivityUniqueName { get; set; }

        internal override string ToXml()
        {
            // SecurityElement.Escape turns ampersand, angle brackets, quote and apostrophe into
            // entities. It returns null for a null name, which string.Format writes as an empty
            // Name attribute.
            return string.Format("<ActivityUniqueName Name=\"{0}\" />", SecurityElement.Escape(this.ActivityUniqueName));
        }
    }

    [DataContract]
    [KnownType(typeof(DSValuesCollection<ElementPropertyTypeValue>))]
    [KnownType(typeof(ElementPropertyTypeValue))]
    public class ElementPropertyTypeValuesCollection : DSValuesCollection<ElementPropertyTypeValue>
    {
        internal override string XmlItemName
        {
            get
            {
                return "ElementPropertyType";
            }
        }
    }

    public class ElementPropertyTypeValue : DSValuesCollectionItem
    {
        public string ClassName { get; set; }

        public string PropertyName { get; set; }

        internal override string ToXml()
        {
            return string.Format("<ElementPropertyType ClassName=\"{0}\" PropertyName=\"{1}\" />", SecurityElement.Escape(ClassName), SecurityElement.Escape(PropertyName));
        }

    }

    [KnownType(typeof(DSValuesCollection<EventPropertyTypeValue>))]
    [KnownType(typeof(EventPropertyTypeValue))]
    public class EventPropertyTypeValuesCollection : DSValuesCollection<EventPropertyTypeValue>
    {
        internal override string XmlItemName
        {
            get
            {
                return "EventPropertyType";
            }
        }

    }

    public class EventPropertyTypeValue : DSValuesCollectionItem
    {
        public string EventName { get; set; }

        public string PropertyName { get; set; }

        internal override string ToXml()
        {
            // The PropertyName value is written under the ParameterName attribute, so readers of
            // this XML see ParameterName, not PropertyName.
            return string.Format("<EventPropertyType EventName=\"{0}\" ParameterName=\"{1}\" />", SecurityElement.Escape(this.EventName), SecurityElement.Escape(this.PropertyName));
        }

    }

    [KnownType(typeof(DSValuesCollection<InstrumentValue>))]
    [KnownType(typeof(InstrumentValue))]
    public class InstrumentValuesCollection : DSValuesCollection<InstrumentValue>
    {
        internal override string XmlItemName
        {
            get
            {
                return "Instrument";
            }
        }
    }

}
