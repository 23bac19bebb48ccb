/*
 * Reads and writes settings stored as Option elements with Name and Value attributes. Readers scan
 * a sequence of such elements for the first whose Name equals the requested name exactly and
 * convert its Value text. The generic GetOptionOrDefault picks the typed GetOption overload from
 * T's TypeCode and falls back to the default when the name is absent. Writers turn the value into
 * text and append a new Option element to a parent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BrimeTor.Runner.Tools
{
    public static class XmlTools
    {
        /// <summary>
        /// Only string, int, double and bool are handled; any other T, such as long, throws
        /// NotImplementedException even when the option exists. A present value that fails to parse
        /// throws instead of yielding the default.
        /// </summary>
        public static T GetOptionOrDefault<T>(IEnumerable<XElement> options, string optionName, T defaultValue = default(T))
        {
            switch (Type.GetTypeCode(typeof(T)))
            {
                case TypeCode.String:
                {
                    string value = null;
                    if (!GetOption(options, optionName, ref value))
                        return defaultValue;

                    return (T)Convert.ChangeType(value, typeof(string));
                }

                case TypeCode.Int32:
                {
                    int value = 0;
                    if (!GetOption(options, optionName, ref value))
                        return defaultValue;

                    return (T)Convert.ChangeType(value, typeof(int));
                }

                case TypeCode.Double:
                {
                    double value = 0;
                    if (!GetOption(options, optionName, ref value))
                        return defaultValue;

                    return (T)Convert.ChangeType(value, typeof(double));
                }
                case TypeCode.Boolean:
                    {
                        bool value = false;
                        if (!GetOption(options, optionName, ref value))
                            return defaultValue;

                        return (T)Convert.ChangeType(value, typeof(bool));
                    }
                default:
                    throw new NotImplementedException("Type " + typeof(T).Name + " is not supported.");
            }
        }

        /// <summary>
        /// Every element reached must have a Name attribute, and the matching one a Value
        /// attribute. Matching is case-sensitive and stops at the first hit, so with duplicate
        /// names the earliest element wins.
        /// </summary>
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref string value)
        {
            foreach (XElement option in options)
                if (option.Attribute("Name").Value == optionName)
                {
                    value = option.Attribute("Value").Value;
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Example: "false" reads as false, while "False", "0" or an empty Value read as true.
        /// </summary>
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref bool value)
        {
            string tempValue = null;
            if (GetOption(options, optionName, ref tempValue))
            {
                value = (tempValue == "false") ? false : true; // We treat 'false' literal as false. Everything else is treated as true.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// int.Parse throws FormatException or OverflowException on bad text rather than making
        /// this return false.
        /// </summary>
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref int value)
        {
            string tempValue = null;
            if (GetOption(options, optionName, ref tempValue))
            {
                value = int.Parse(tempValue);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Parses the text as an int and returns it widened to double; the given default is
        /// returned when the option is absent.
        /// </summary>
        public static double GetOptionOrDefault(IEnumerable<XElement> options, string optionName, int defaultValue)
        {
            string tempValue = null;
            return GetOption(options, optionName, ref tempValue)
                ? int.Parse(tempValue)
                : defaultValue;
        }

        public static double GetOptionOrDefault(IEnumerable<XElement> options, string optionName, double defaultValue)
        {
            string tempValue = null;
            return GetOption(options, optionName, ref tempValue)
                ? double.Parse(tempValue)
                : defaultValue;
        }

        /// <summary>
        /// double.Parse reads with the current culture, matching how the double SetOption writes
        /// the value.
        /// </summary>
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref double value)
        {
            string tempValue = null;
            if (GetOption(options, optionName, ref tempValue))
            {
                value = double.Parse(tempValue);
                return true;
            }
            else
                return false;
        }
        

        public static void SetOption(XElement options, string optionName, bool value)
        {
            SetOption(options, optionName, value ? "true" : "false");
        }

        public static void SetOption(XElement options, string optionName, int value)
        {
            SetOption(options, optionName, value.ToString());
        }

        /// <summary>
        /// ToString formats with the current culture, e.g. 1.5 may be written as "1,5", which the
        /// readers parse back under the same culture.
        /// </summary>
        public static void SetOption(XElement options, string optionName, double value)
        {
            SetOption(options, optionName, value.ToString());
        }

        /// <summary>
        /// Always appends, never replacing an existing Option with the same name, so a second write
        /// leaves two elements and the readers return the first. A null value is stored as an empty
        /// string.
        /// </summary>
        public static void SetOption(XElement options, string optionName, string value)
        {
            options.Add(new XElement("Option",
                new XAttribute("Name", optionName),
                new XAttribute("Value", value ?? "")));
        }

        /// <summary>
        /// Unparsable text yields 0 via String2Int.
        /// </summary>
        public static int Attribute2Int(XAttribute attribute)
        {
            return StringTools.String2Int(attribute.Value);
        }

        /// <summary>
        /// Only the exact text "true" is true, the reverse of the bool GetOption, where only
        /// "false" is false; e.g. "True" is false here but true there.
        /// </summary>
        public static bool Attribute2Bool(XAttribute attribute)
        {
            return attribute.Value == "true";
        }

        /// <summary>
        /// A missing attribute, passed as null, returns defaultValue instead of being read.
        /// </summary>
        public static bool Attribute2Bool(XAttribute attribute, bool defaultValue)
        {
            return attribute == null ? defaultValue : Attribute2Bool(attribute);
        }
    }
}
