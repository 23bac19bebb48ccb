using System;
using System.Collections.Generic;
using System.Globalization;
using Rendario.Transport.NET;

namespace BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport
{
    /// <summary>
    /// Class representing EELS dynamic metadata definition.
    /// </summary>
    public class EelsDynamicMetadataDefinition
    {
        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Function to access dynamic metadata.
        /// </summary>
        public Func<IndexedProperty, uint, string> GetStringValueFunc { get; }

        /// <summary>
        /// Type.
        /// </summary>
        public DynamicValueType ValueType { get; }

        /// <summary>
        /// Constructor EelsDynamicMetadataDefinition.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="getStringValueFunc">Function to access dynamic metadata.</param>
        /// <param name="valueType">Type.</param>
        private EelsDynamicMetadataDefinition(string name, Func<IndexedProperty, uint, string> getStringValueFunc, DynamicValueType valueType)
        {
            Name = name;
            GetStringValueFunc = getStringValueFunc;
            ValueType = valueType;
        }

        private static string GetDoubleValue(IndexedProperty property, uint index)
        {
            // Invariant culture keeps the decimal point independent of the machine locale, for
            // example 0.05 never becomes "0,05".
            return property.GetDouble(index).ToString(CultureInfo.InvariantCulture);
        }

        private static string GetIntValue(IndexedProperty property, uint index)
        {
            // Formatted with the current culture.
            return property.GetInt32(index).ToString();
        }

        private static string GetDarkGainCorrectionValue(IndexedProperty property, uint index)
        {
            /*
             * These two C# enums represent exactly the same thing, but cannot be converted between each other.
             * 
             * C++ enumeration in spectrometer: Rendario::EELS::DgcMode
             * {
             *    DarkGainCorrectionType_None = 0,
             *    DarkGainCorrectionType_Dark = 1,
             *    DarkGainCorrectionType_DarkGain = 2
             * };
             * 
             * C# enumeration in imaging library: ImagingController.DarkGainCorrectionType
             * {
             *     None = 0,
             *     Dark = 1,
             *     DarkGain = 2
             * }
             */
            return property.GetByte(index) switch
            {
                0 => "None",
                1 => "Dark",
                2 => "DarkGain",
                _ => throw new NotSupportedException("Dark gain correction value not supported."),
            };
        }

        /// <summary>
        /// Mapping of Dynamic Metadata names(key) to definition(value). Names are in format: {PropertyType}_V{Version}.
        /// </summary>
        public static IReadOnlyDictionary<string, EelsDynamicMetadataDefinition> Map { get; } = new Dictionary<string, EelsDynamicMetadataDefinition>
        {
            {
                "SpectrumDispersion_V1",
                new EelsDynamicMetadataDefinition("SpectrumDispersion", GetDoubleValue, DynamicValueType.Double)
            },
            {
                "SpectrumOffsetEnergy_V1",
                new EelsDynamicMetadataDefinition("SpectrumOffsetEnergy", GetDoubleValue, DynamicValueType.Double)
            },
            {
                "SpectrumIndex_V1",
                new EelsDynamicMetadataDefinition("SpectrumIndex", GetIntValue, DynamicValueType.Int)
            },
            {
                "IntensityScale_V1",
                new EelsDynamicMetadataDefinition("IntensityScale", GetDoubleValue, DynamicValueType.Double)
            },
            {
                "IntensityOffset_V1",
                new EelsDynamicMetadataDefinition("IntensityOffset", GetDoubleValue, DynamicValueType.Double)
            },
            {
                "DetectorExposureTime_V1",
                new EelsDynamicMetadataDefinition("DetectorExposureTime", GetDoubleValue, DynamicValueType.Double)
            },
            {
                "DarkGainCorrection_V1",
                new EelsDynamicMetadataDefinition("DarkGainCorrection", GetDarkGainCorrectionValue, DynamicValueType.String)
            },
            {
                "SensorID_V1",
                new EelsDynamicMetadataDefinition("SensorID", GetIntValue, DynamicValueType.Int)
            }
        };
    }
}
