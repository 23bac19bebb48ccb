/*
 * Formats Vector2D and MicroscopeSettings values for logs by reading every public property through
 * reflection.
 */
using System.Linq;
using System.Reflection;
using Evbera.Calibrations.Common;
using Evbera.Calibrations.Transformations;
using Vector2D = Evbera.Calibrations.Common.Vector2D;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class LogExtensions
    {
        public static string ToLogString(this Vector2D vector)
        {
            return LogAllProperties(vector);
        }

        public static string ToLogString(this MicroscopeSettings settings)
        {
            return LogAllProperties(settings);
        }

        private static string LogAllProperties(object loggedObject)
        {
            // Each public property becomes "Name: value", and the pairs are joined with commas
            // inside parentheses, e.g. "(X: 1, Y: 2)" for a vector. The order of the properties
            // follows GetProperties, which does not guarantee any order.
            var attributes = from property in loggedObject.GetType().GetProperties()
                select $"{property.Name}: {property.GetValue(loggedObject)}";

            return $"({string.Join(", ", attributes)})";
        }
    }
}
