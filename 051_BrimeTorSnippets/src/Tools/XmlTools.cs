/*
 * Reads and writes flat settings stored as Option elements with Name and Value attributes. Every
 * typed reader goes through the string GetOption, which returns the first element whose Name
 * matches. Every typed writer formats its value and goes through the string SetOption, which only
 * appends. Parse failures throw rather than fall back, so Options.Load wraps its reads in a try
 * block.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BrimeTor.Snippets.Tools
{
    public static class XmlTools
    {
        /// <summary>
        /// Each element is expected to have Name and Value attributes; one without them makes the
        /// lookup throw. value is written only on a match, so callers can preload a default.
        /// </summary>
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref string value)
        {
            foreach (XElement e in options)
            {
                if (e.Attribute("Name").Value == optionName)
                {
                    value = e.Attribute("Value").Value;
                    return true;
                }
            }
            return false;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref bool value)
        {
            string strvalue = null;
            if (GetOption(options, optionName, ref strvalue))
            {
                // Any stored text other than exactly "false" reads as true, so "False" or an empty
                // value gives true. SetOption writes lowercase "true" or "false", so saved files
                // read back as written.
                value = (strvalue != "false");
                return true;
            }
            return false;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref int value)
        {
            string strvalue = null;
            if (GetOption(options, optionName, ref strvalue))
            {
                // Non-numeric text throws a FormatException and leaves value unchanged.
                value = int.Parse(strvalue);
                return true;
            }
            return false;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref double value)
        {
            string strvalue = null;
            if (GetOption(options, optionName, ref strvalue))
            {
                value = double.Parse(strvalue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads an integer option but returns it widened to double. A missing option returns the
        /// default, while a present but non-numeric one throws.
        /// </summary>
        public static double GetOptionOrDefault(IEnumerable<XElement> options, string optionName, int defaultValue)
        {
            string strvalue = null;
            if (GetOption(options, optionName, ref strvalue))
                return int.Parse(strvalue);
            return defaultValue;
        }

        public static double GetOptionOrDefault(IEnumerable<XElement> options, string optionName, double defaultValue)
        {
            string strvalue = null;
            if (GetOption(options, optionName, ref strvalue))
                return double.Parse(strvalue);
            return defaultValue;
        }

        /// <summary>
        /// Serves ref types without their own overload. The stored text is parsed as int and
        /// converted through object to T, which only succeeds where the runtime can unbox an int as
        /// T, such as an int-based enum.
        /// </summary>
        public static bool GetOption<T>(IEnumerable<XElement> options, string optionName, ref T value)
        {
            int i = 0;
            if (!GetOption(options, optionName, ref i))
                return false;
            value = (T)(object)i;
            return true;
        }

        /// <summary>
        /// Each SetOption call appends a new element and never replaces one. Writing the same name
        /// twice leaves two entries, and GetOption then returns the first.
        /// </summary>
        public static void SetOption(XElement options, string optionName, bool value)
        {
            SetOption(options, optionName, value ? "true" : "false");
        }

        public static void SetOption(XElement options, string optionName, int value)
        {
            SetOption(options, optionName, value.ToString());
        }

        public static void SetOption(XElement options, string optionName, double value)
        {
            SetOption(options, optionName, value.ToString());
        }

        /// <summary>
        /// A null value is written as an empty string, so the Value attribute the readers need is
        /// always present.
        /// </summary>
        public static void SetOption(XElement options, string optionName, string value)
        {
            options.Add(new XElement("Option",
                new XAttribute("Name", optionName),
                new XAttribute("Value", value ?? "")));
        }

        public static int Attribute2Int(XAttribute attribute)
        {
            return StringTools.String2Int(attribute.Value);
        }

        /// <summary>
        /// Only the exact text "true" gives true, which is stricter than the bool GetOption.
        /// </summary>
        public static bool Attribute2Bool(XAttribute attribute)
        {
            return (attribute.Value == "true");
        }

        public static bool Attribute2Bool(XAttribute attribute, bool defaultValue)
        {
            // A missing (null) attribute yields defaultValue, so optional attributes can be read
            // without a null check.
            return (attribute == null) ? defaultValue : Attribute2Bool(attribute);
        }
    }
}
