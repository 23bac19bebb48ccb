/*
 * Reads and writes options stored as Option elements with Name and Value attributes. The ref
 * overloads of GetOption return false and leave the caller's value unchanged when no option
 * matches, while the GetOptionX methods turn that case into a KeyNotFoundException. The SetOption
 * overloads format the value as a string and append a new element without checking for an existing
 * one, and readers take the first element whose name matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace BrimeTor.TestsRunnerUI.Tools
{
    public static class XmlTools
    {
        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref string value)
        {
            foreach (var option in options)
            {
                // For an Option element without a Name or Value attribute, Attribute returns null,
                // so reading .Value throws.
                var name = option.Attribute("Name").Value;
                if (name == optionName)
                {
                    value = option.Attribute("Value").Value;
                    return true;
                }
            }

            return false;
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref bool value)
        {
            string stringValue = null;
            if (GetOption(options, optionName, ref stringValue))
            {
                // Any text other than exactly "false" reads as true, so "False" or "0" give true.
                // SetOption writes lowercase "true" and "false", so saved values read back
                // unchanged.
                value = (stringValue != "false");
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref int value)
        {
            string stringValue = null;
            if (GetOption(options, optionName, ref stringValue))
            {
                // int.Parse uses the current culture, as does value.ToString() in the int
                // SetOption; a non-numeric value throws FormatException.
                value = int.Parse(stringValue);
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool GetOption(IEnumerable<XElement> options, string optionName, ref double value)
        {
            string stringValue = null;
            if (GetOption(options, optionName, ref stringValue))
            {
                // XmlConvert ignores regional settings, so doubles read back exactly what the
                // double SetOption wrote with XmlConvert.ToString.
                value = XmlConvert.ToDouble(stringValue);
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string GetOptionString(IEnumerable<XElement> options, string optionName)
        {
            string value = null;
            if (!GetOption(options, optionName, ref value)) { throw new KeyNotFoundException(); }
            return value;
        }

        public static bool GetOptionBool(IEnumerable<XElement> options, string optionName)
        {
            bool value = default(bool);
            if (!GetOption(options, optionName, ref value)) { throw new KeyNotFoundException(); }
            return value;
        }

        public static int GetOptionInt(IEnumerable<XElement> options, string optionName)
        {
            int value = default(int);
            if (!GetOption(options, optionName, ref value)) { throw new KeyNotFoundException(); }
            return value;
        }

        public static double GetOptionDouble(IEnumerable<XElement> options, string optionName)
        {
            double value = default(double);
            if (!GetOption(options, optionName, ref value)) { throw new KeyNotFoundException(); }
            return value;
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
            SetOption(options, optionName, XmlConvert.ToString(value));
        }

        public static void SetOption(XElement options, string optionName, string value)
        {
            options.Add
            (
                new XElement("Option",
                    new XAttribute("Name", optionName),
                    new XAttribute("Value", value ?? "")
                )
            );
        }
    }
}
