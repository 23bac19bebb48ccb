/*
 * Formats objects for logging by reflecting over their public properties into "(Name: value,
 * ...)".
 */
using System.Linq;
using Evbera.Calibrations.Common;

namespace BrimeTor.Upc.Extensions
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
            // Reads every public property by reflection, so a vector with X 1 and Y 2 gives "(X:
            // 1, Y: 2)"; null property values print as empty text.
            var settingsLog = loggedObject.GetType()
                .GetProperties()
                .Select(property => $"{property.Name}: {property.GetValue(loggedObject)}");

            return $"({string.Join(", ", settingsLog)})";
        }
    }
}
