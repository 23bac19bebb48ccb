/*
 * Reads and writes options stored as elements of the form Option with Name and Value attributes.
 * Every typed getter reads through the string GetOption, which returns the first element whose
 * Name matches, and parses the text. Every setter ends in the string SetOption, which appends a
 * new element, so setting a name twice leaves two elements and reads return the first. The parse
 * calls throw on text that is not a number, so callers such as Options.Load catch those
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BrimeTor.PackageManager.Tools
{
    public static class XmlTools
    {
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref string value)
        {
            foreach (var option in options)
            {
                // Each element must carry a Name attribute, and a matching one must carry a Value.
                if (option.Attribute("Name").Value == optionName)
                {
                    value = option.Attribute("Value").Value;
                    return true;
                }
            }
            return false;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref bool value)
        {
            string text = null;
            if (GetOption(options, optionName, ref text))
            {
                // Only the exact text "false" gives false; any other text, including "False",
                // gives true.
                value = text != "false";
                return true;
            }
            return false;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref int value)
        {
            string text = null;
            if (GetOption(options, optionName, ref text))
            {
                value = int.Parse(text);
                return true;
            }
            return false;
        }

        public static double GetOptionOrDefault(IEnumerable<XElement> options, string optionName, int defaultValue)
        {
            string text = null;
            // The value is parsed as an integer and returned as a double, so callers cast it back.
            return GetOption(options, optionName, ref text) ? int.Parse(text) : defaultValue;
        }

        public static double GetOptionOrDefault(IEnumerable<XElement> options, string optionName, double defaultValue)
        {
            string text = null;
            return GetOption(options, optionName, ref text) ? double.Parse(text) : defaultValue;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref double value)
        {
            string text = null;
            if (GetOption(options, optionName, ref text))
            {
                value = double.Parse(text);
                return true;
            }
            return false;
        }

        public static bool GetOption<T>(IEnumerable<XElement> options, string optionName, ref T value)
        {
            int iVal = 0;
            if (!GetOption(options, optionName, ref iVal))
                return false;
            // Unboxing succeeds only when T is int or an enum backed by int; any other T throws
            // InvalidCastException.
            value = (T)(object)iVal;
            return true;
        }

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
            // The text is formatted with the current culture, the same culture double.Parse uses
            // when it is read back.
            SetOption(options, optionName, value.ToString());
        }

        public static void SetOption(XElement options, string optionName, string value)
        {
            // A null value is stored as an empty Value attribute.
            options.Add(new XElement("Option", new XAttribute("Name", optionName), new XAttribute("Value", value ?? "")));
        }

        public static int Attribute2Int(XAttribute attribute)
        {
            // Text that is not an integer gives 0.
            return StringTools.String2Int(attribute.Value);
        }

        public static bool Attribute2Bool(XAttribute attribute)
        {
            string text = attribute.Value;
            // Only the exact text "true" gives true.
            return text == "true";
        }

        public static bool Attribute2Bool(XAttribute attribute, bool defaultValue)
        {
            // A missing attribute gives the supplied default.
            return attribute == null ? defaultValue : Attribute2Bool(attribute);
        }
    }
}
